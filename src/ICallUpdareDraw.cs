/// <summary>A list or info panel that ControlBase asks to redraw itself when the screen's data changed.</summary>
public interface ICallUpdareDraw
{
	void OnCallUpdareDraw();
}
