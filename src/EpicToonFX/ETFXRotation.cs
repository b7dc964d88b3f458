using UnityEngine;

namespace EpicToonFX
{
	public class ETFXRotation : MonoBehaviour
	{
    public enum spaceEnum { Local, World };
    public spaceEnum rotateSpace;
    //Rotate axises by degrees per second
    [Header("Rotate axises by degrees per second")]
    public Vector3 rotateVector = Vector3.zero;
	
		void Start ()
		{
	
		}
	
		/// <summary>
		/// Degrees per second times deltaTime keeps the turn rate independent of frame rate; Local
		/// turns about the object's own axes.
		/// </summary>
		void Update ()
		{
			//Local or world space rotation
			if (rotateSpace == spaceEnum.Local) transform.Rotate (rotateVector * Time.deltaTime);
			if (rotateSpace == spaceEnum.World) transform.Rotate (rotateVector * Time.deltaTime, Space.World);
		}
	}
}
