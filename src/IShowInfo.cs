/// <summary>An info panel: redraws itself, or shows the given unit or item.</summary>
public interface IShowInfo
{
	void InfomationDrawData();
	void InfomationDrawData(object u);
}
