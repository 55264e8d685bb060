/// <summary>A page of the options screen: puts its values back to the defaults.</summary>
public interface IOptionHandler
{
	void ResetOptionValue();
}
