namespace BattleSystem{
	/// <summary>
	/// 数値表示 (barrier): WallsValueCode's layout under the tag "barrier".
	/// </summary>
	public class BarrierValueCode:WallsValueCode {
		protected override string Tag { get { return "barrier"; } }
	}
}
