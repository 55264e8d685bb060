/// <summary>
/// Splits a line on single spaces; the first word goes into token and the next up to 20 words into
/// value, with unused slots null.
/// </summary>
public class ParseSsv {
	public string token;
	public string[] value = new string[20];
	
	public ParseSsv(){}


	public ParseSsv(string str)
	{
	   	this.txtProcess (str);
	}

	public void txtProcess(string str){

		string[] data = str.Split(new char[]{' '});
		
		this.token = data[0].Trim ();
		this.value = new string[20];
		for(int i=0;i<20;i++){
			// For example, "move 3 4" gives token "move", value[0] "3", value[1] "4". Doubled
			// spaces produce empty entries.
			if(i < data.Length-1)
				this.value [i] = data[i+1].Trim ();
			else
				this.value[i] = null;
		}
	
	}
}
