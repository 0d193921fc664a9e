/*
 * Holds one chaal record as string properties: acting user, points, status, hammer value, target
 * user and actual chaal.
 */
using System;

namespace AssemblyCSharp
{
    public class ChaalModel
    {
        public ChaalModel()
        {
        }

         public String UserId{ get; set; }
         public String Points { get; set; }
         public String ChalStatus { get; set; }
         public String HammerValue { get; set; }
         public String ToUserId { get; set; }
         public String ActualChaal{ get; set; }
    }
}
