/*
 * Wraps a list of PlayerController objects, accepting only lists holding exactly five entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace AssemblyCSharp
{
  public class NewPlayerContainer
  {      
    List<PlayerController> Players;

    public NewPlayerContainer(List<PlayerController> Players)
    {
      this.Players = Players;

      // A null list throws NullReferenceException here instead.
      if(this.Players.Count != 5)
      {
        throw new Exception("Please input proper length array");
      }
    }
  }
}
