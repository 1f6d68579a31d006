/*
 * Moves a particle-emitting object along a closed path of points, or, in circle mode, around a
 * fixed centre until it asks the home screen to choose a screen. Update runs one of the two
 * motions each frame, chosen by bCircle. ResetArryTra must supply the path first, and
 * playCircleParticle switches to circle mode.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MoveParticalHome : MonoBehaviour
{
	
	public Vector3 vCenterCircle = new Vector3(-14.40164f,   6.558228f,   0);
	public Transform objMoveTra;
	public Transform[] vArrTraTriangle;
	public Transform[] vArrTraRectangle;
	public float fR = 1f;
	
	
	private Transform[] vArrTra;
	
	private Vector3 vA = Vector3.zero, vM0 = Vector3.zero, vTemp = Vector3.zero;
	private Vector3 vStart, vEnd;
	
	
	private bool bCircle = false;
	
	private float fDtTime = 0f;
	
	private float t;
	private int iCount;
	bool stopMove;
	
	float fAngle;
	
	// Use this for initialization
	public virtual void Start ()
	{
		objMoveTra.particleEmitter.emit = false;
	}
	
	/// <summary>
	/// Needs at least two points; the first segment runs from point 0 to point 1, and iCount holds
	/// the start index of the next segment.
	/// </summary>
	public virtual void ResetArryTra (Transform[] pvArrTra)
	{
		vArrTra = pvArrTra;
		t = 0;
		stopMove = false;
		iCount = 1;
		vStart = vArrTra[0].position;
		vEnd = vArrTra[1].position;
		objMoveTra.position = vStart;
        vA = vEnd - vStart;
        vM0 = vStart;
        objMoveTra.particleEmitter.emit = true;
        Debug.Log ("vArrTra.Length :" + vArrTra.Length);
	}
	
	public virtual void MoveFollowLine ()
	{
		bool b = true;
		if(stopMove == b || vArrTra == null) 	
			return;
		
        // vA is the whole segment vector, so each segment takes about one second whatever its
        // length.
        t += Time.deltaTime;

        vTemp.x = vM0.x + vA.x * t;
        vTemp.y = vM0.y + vA.y * t;
        vTemp.z = vM0.z + vA.z * t;
        // With three points: 0→1, then 1→2 (iCount 2), then 2→0 (iCount 3); iCount then equals the
        // length and motion stops, closing the loop.
        if((vTemp - vEnd).magnitude < 0.1f)
        {
        	t = 0;
        	if(iCount == vArrTra.Length)
        	{
        		stopMove = true;
        		objMoveTra.particleEmitter.emit = false;
        		iCount++;
        		Debug.Log ("iCount: " + iCount);
        		return;
        	}
        	if(iCount >= vArrTra.Length - 1)
        	{
        		vStart = vArrTra[iCount].position;
				vEnd = vArrTra[0].position;
        		objMoveTra.position = vStart;
		        vA = vEnd - vStart;
		        vM0 = vStart;
        		iCount++;
        	}
        	else
        	{
        		vStart = vArrTra[iCount].position;
				vEnd = vArrTra[iCount + 1].position;
        		objMoveTra.position = vStart;
		        vA = vEnd - vStart;
		        vM0 = vStart;
        		iCount++;
        	}
	        	
	         Debug.Log ("iCount: " + iCount);
        }
        else
        	objMoveTra.position = vTemp;
        
        
        // Debug ray from the segment start to three seconds of travel further on.
        vTemp.x = vM0.x + vA.x * (t + 3);
        vTemp.y = vM0.y + vA.y * (t + 3);
        vTemp.z = vM0.z + vA.z * (t + 3);
        Debug.DrawLine (vM0, vTemp, Color.red);
        
	}
	
	public virtual void MoveAroundPoint ()
	{
		
		// At 200 degrees per second, 390 degrees is reached after about 1.95 seconds.
		if(fAngle >= 390)
		{
			objMoveTra.particleEmitter.emit = false;
			CHomeScreen screen = (CHomeScreen)GameObject.Find("Main Camera").GetComponent("CHomeScreen");
	        screen.ChooseScreen();
		}
		else
		{
			fAngle += 200 * Time.deltaTime;
			objMoveTra.RotateAround (vCenterCircle, Vector3.forward  * fR, 200 * Time.deltaTime);
		}
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if(!bCircle)
			MoveFollowLine();
		else
			MoveAroundPoint();
	}
	
	public virtual void OnGUI ()
	{
	}
	
	public virtual void playCircleParticle ()
	{
		bCircle = true;
		fAngle = 0;
		objMoveTra.particleEmitter.emit = true;
	}
}
