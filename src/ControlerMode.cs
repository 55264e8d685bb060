/// <summary>DefaultDataSet.controlerMode values: 0, the default, is keys and pad (the standalone input module stays on).</summary>
public static class ControlerMode
{
	public const int KEYBORAD = 0;
}

/// <summary>The map's name for the same value: keys and pad move the map directly.</summary>
public static class EnmControlerMode
{
	public const int direct = ControlerMode.KEYBORAD;
}
