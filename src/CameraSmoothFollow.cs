using System;
using UnityEngine;

[Serializable]
public class CameraSmoothFollow : MonoBehaviour
{
	// A height of 5 marks the chase view; GameGUI.CameraBtn switches these values.
	public float height = 5f;

	public float distance = 10f;

	public float TransformPosZ;

	private float damping = 3f;

	private Transform target;

	public virtual void Start()
	{
		this.target = GameObject.Find(GameControl.PlayerBike).transform;
	}

	public virtual void LateUpdate()
	{
		// The road runs along z: the camera closes in on the point distance behind and height
		// above the bike, and looks at the point TransformPosZ ahead of it.
		Vector3 wanted = this.target.position + new Vector3(0f, this.height, -this.distance);
		this.transform.position = Vector3.Lerp(this.transform.position, wanted, this.damping * Time.deltaTime);
		this.transform.LookAt(this.target.position + new Vector3(0f, 0f, this.TransformPosZ));
	}
}
