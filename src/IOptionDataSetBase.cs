/// <summary>A group of option values kept in the system data.</summary>
public interface IOptionDataSetBase
{
	void ResetValue();
}
