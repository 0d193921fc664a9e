/*
 * Serializable wrapper that holds an array of player records as one object.
 */
using System;

namespace AssemblyCSharp
{
    [Serializable]
    public class PlayerControllerRecordContainer
    {
        public PlayerControllerRecord[] PlayerRecords;

    }
}
