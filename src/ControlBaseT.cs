/// <summary>
/// Extends ControlBase with a Unity-serialized field of type T, exposed through a read-only
/// property.
/// </summary>
public abstract class ControlBaseT<T> : ControlBase
{
    [UnityEngine.SerializeField]
    [SetComponent("this")]
    protected T m_ViewBase;
    /// <summary>
    /// Read-only here; only serialization or subclasses, through the protected field, can set it.
    /// </summary>
    public T ViewBase
    {
        get
        {
return m_ViewBase;
        }
    }
}
