namespace AssemblyCSharp
{
	/// <summary>
	/// Turn states of the other seats; TableController.ResetComponents removes them.
	/// </summary>
	public class Player1TurnState : State
	{
	}

	public class Player2TurnState : State
	{
	}

	public class Player3TurnState : State
	{
	}

	public class Player4TurnState : State
	{
	}

	public class Player5TurnState : State
	{
	}
}
