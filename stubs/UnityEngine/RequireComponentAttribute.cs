// Stand-in for the Unity engine: marks the component that a script needs beside it on its object.
namespace UnityEngine
{
	[System.AttributeUsage( System.AttributeTargets.Class )]
	public class RequireComponentAttribute : System.Attribute
	{
		public RequireComponentAttribute( System.Type type ) { }
	}
}
