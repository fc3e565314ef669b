/*
 * Turns the Horizontal and Vertical input axes into a speed and a signed turn for an
 * Animator-driven character. JoystickToEvents.Do rotates the input into the camera's ground plane
 * and measures it against the character's forward, and LocomotionPlayer hands the scaled values to
 * Locomotion each frame.
 */
using UnityEngine;

public class JoystickToEvents : MonoBehaviour
{
    public static void Do(Transform root,Transform camera ,ref float speed,ref float direction)
    {
        Vector3 forward = root.forward;

		float h = Input.GetAxis("Horizontal");
		float v = Input.GetAxis("Vertical");

		Vector3 rawMove = new Vector3(h, 0, v);

        Vector3 ff = camera.forward;
        // Dropping y keeps camera pitch out of the rotation.
        ff.y = 0;

        Quaternion q = Quaternion.FromToRotation(Vector3.forward, ff);
        Vector3 moving = q*rawMove;

        Vector2 tempAxis = new Vector2(h,v);
        speed = Mathf.Clamp(tempAxis.magnitude, 0, 1);//magnitude 벡터의 길이(제곱근)

        if (speed > 0.01f)
        {
            Vector3 cross = Vector3.Cross(forward, moving);
            // Angle over 180 gives 0 to 1, signed by the cross product's y. With camera and
            // character both facing world forward, pushing only right gives moving (1,0,0), angle
            // 90 and cross y +1, so direction is 0.5.
            direction = Vector3.Angle(forward, moving) / 180 * (cross.y < 0 ? -1 : 1);
        }
        else
            direction = 0;

    }

}

[RequireComponent(typeof(Animator))]
public class LocomotionPlayer : MonoBehaviour {

	protected Animator animator;
	private float speed=0, direction=0;

    // animation
	private Locomotion locomotion;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();
        locomotion = new Locomotion(animator);
	}

    //process keyboard event
    //The foward direction of the object is container - difference between
    //transform.forward and transform.eulerAngles
    //把物体的forward 方向是一个容器。Forward是标准第三人称动作，物体的前向即摄像机看到的方向
    //Eulerangle是player controller里面动作，左右各转90度
    //transform： 场景里面都有这个，包含位置，缩放，旋转。transform.forward就是本地的z轴，transform.euler angle则是角的规格。

	void Update () {

		if( animator && Camera.main )
			{
			JoystickToEvents.Do(transform, Camera.main.transform, ref speed, ref direction);
                // Speed 0..1 becomes 0..6, and direction becomes degrees from -180 to 180.
                locomotion.Do(speed*6.0f,  direction*180.0f);
		}
	
	}

}
