// Stand-in for HOtk2dButton's event kinds.
public enum HOtk2dButtonEventType
{
	Select, Deselect, Click
}
