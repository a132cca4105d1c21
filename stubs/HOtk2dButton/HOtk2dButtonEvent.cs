// Stand-in for HOtk2dButton's event: what happened, and to which button.
public class HOtk2dButtonEvent
{
	public HOtk2dButtonEventType type { get; private set; }
	public HOtk2dButton target { get; private set; }

	public HOtk2dButtonEvent( HOtk2dButtonEventType type, HOtk2dButton target )
	{
		this.type = type;
		this.target = target;
	}
}
