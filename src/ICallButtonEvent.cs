/// <summary>A control that can be clicked from code, as the selected object's button is on submit.</summary>
public interface ICallButtonEvent
{
	void ExecuteClick();
}
