/*
 * Holds table limits: boot amount, blinds, chaal and side show as strings, MaxPot as an integer.
 */
using System;

namespace AssemblyCSharp
{
	public class TableRules{
        public String BootAmt{ get; set; }
        public String MaxBlind{ get; set; }
		public String MaxChaal{ get; set; }
		public int MaxPot{ get; set; }
		public String UserBlind{ get; set; }
		public String MaxSideShow{ get; set; }

    }
}
