/// <summary>
/// Splits a line on commas into a fixed 20-slot array of trimmed fields. Missing slots become null
/// and extra fields are dropped.
/// </summary>
public class ParseCsv {

	public string[] value = new string[20];

	public ParseCsv(){}


	public ParseCsv(string str)
	{
		this.txtProcess(str);
	}

	public void txtProcess(string str)
	{
		string[] data = str.Split (new char[] { ',' });
		for(int i=0;i<20;i++){
			if(i < data.Length)
				this.value [i] = data[i].Trim ();
				else
				this.value[i] = null;
		}
	}
}
