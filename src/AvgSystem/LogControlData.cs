namespace AvgSystem
{
	/// <summary>
	/// One backlog line: the speaker name (already in 【】, or empty), the text, and the voice file,
	/// which is empty when there is nothing to replay.
	/// </summary>
	public class LogControlData
	{
		public string name;
		public string text;
		public string voice;

		public LogControlData(string n, string t, string v)
		{
			name = n;
			text = t;
			voice = v;
		}
	}
}
