/// <summary>A row of a debug flag editor: set up from a flag name, and written back when changed.</summary>
public interface IDebugFlagSet
{
	void SetInit(string s);
	void OnChange();
}
