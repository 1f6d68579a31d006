/*
 * Drives a player along a path of waypoint children: each frame it projects the position onto the
 * current segment, moves forward at speedMoveObj and sideways from tilt, keyboard or an auto-steer
 * value, and advances to the next segment once the waypoint is behind it. Straying too far from
 * the path triggers a side-hit effect, a pushback force and a slowdown. Other timed effects run
 * from Update: a speed boost that ends after 10 s, a rainbow colour fade, a snail particle stop
 * and camera shake. Start must run first, and movement only begins after waitStart sets start_.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControllDalnelia : MonoBehaviour
{
	//Vector point
	Vector3 vStart, vEnd, vM0 ,vA;
	/// <summary>
	/// Parameter along the current segment: vM0 + vA*time_ is vStart at 0 and vEnd at 1. It grows
	/// by speedMoveObj per second and resets to 0 on each segment switch.
	/// </summary>
	float time_;
	Vector3  vTemp,vRoTemp;
	
	//for speed
	bool special_speed;
	bool AtDestination;

	float time_up_speed;

	bool flag_start_timeUpSpeed;
	
	//for particle snail
	float time_stop;

	//for fading texture
	float time_fade;
	
	//for particle snail
	bool flag_start_timeParticle;

	//distance between letter
	int distance_between_letter;
	
	//persent downspeed
	int persent_down_speed;
	
	//rotate object
	public Transform Letters;
	public float speedMoveObj = 1f;
	public Transform[] vArrTra;
	
	public Transform gameComputer;

	public Transform effect_hit;
	
	public Transform mainGUI;
	public Transform scooter;
	
	public Transform sparticle_left;
	public Transform sparticle_right;	
	public Transform particle_background;
	
	public Transform particle_snail;
	public Transform 	position_particle_snail;
	Transform 		   object_snail;
	
	
	/// <summary>
	/// Index of the waypoint being approached. The current segment runs from vArrTra[iCount-2] to
	/// vArrTra[iCount-1] once the first waypoint has been passed.
	/// </summary>
	int iCount = 1;
	
	
	public Transform waypoint;
	//Tranh xao thang
	float a,b,c,t_;
	
	/// <summary>
	/// Duration in seconds of one camera orbit. The default gives 350.4921 / 5.537 ≈ 63.3 degrees
	/// per second.
	/// </summary>
	float time_rotate_Camera = 5.537f;
	Vector3 vM = Vector3.zero;
	public float angle_=100;
	//camera shake
	float shake = 0f;
	float shakeAmount = 0.2f;
	float decreaseFactor = 1.0f;
	Quaternion originRotation;	
	//finish level
	bool finish_level;
	
	//for paticular
	float limit_rainbow = 3;
	/// <summary>
	/// Both rainbow limits are compared with a squared xz distance. A value of 3 means about 1.73
	/// units from the path, and 8 means about 2.83 units.
	/// </summary>
	float limit_rainbow_max = 8;
	float limit_center = 2;
	
	//share logic
	FunctionGameLogic script_logic;
	
	dc script_readXML;
	
	Transform 	old_letter ;
	
	animationDalnelia script_anim;
	bool start_ = false;
	bool rotateCamera = false;
	
	bool cancel_controll;
	
	show_letter script_show_letter;
	ScriptGUI 	script_ScriptGUI;
	
	PlayPaticlebackground script_PlayPaticlebackground;
	/// <summary>
	/// Auto-steer input. Update clears it every frame, so a value set through setMoveControll acts
	/// for a single ControllCharacter call.
	/// </summary>
	float move_controll;
	/// <summary>
	/// Amount subtracted from steering magnitude. It is set to 0.1 when the player is off the path
	/// and decays by 5 per second.
	/// </summary>
	float downSpeedHorizontal;
	
	Material material_rainbow_mirror ;
	Material material_rainbow ;
	Material material_rainbow_mirror_temp ;
	Material material_rainbow_temp ;
	
	AudioClip sound_hit_slide;
	AudioClip sound_up_speed;
	AudioClip sound_down_speed;
	
	
	Texture  texture_rainbow_mirror;
	Texture  texture_rainbow;
	
	Texture  texture_rainbow_mirror_WB;
	Texture  texture_rainbow_WB;
	
	
	public Color alpha_rainbow_color;
	public Color alpha_rainbow_bw;
	bool start_fade_texture = false;
	
	public GUIStyle style_;
	
	
	public virtual void Start (){
		material_rainbow 		= Resources.Load  ("RGresources/Materials/Rainbow/rainbow", typeof(Material)) as Material;
		material_rainbow_mirror = Resources.Load  ("RGresources/Materials/Rainbow/rainbow_mirror", typeof(Material)) as Material;
		
		material_rainbow_temp 		= Resources.Load  ("RGresources/Materials/Rainbow/rainbow_temp", typeof(Material)) as Material;
		material_rainbow_mirror_temp = Resources.Load  ("RGresources/Materials/Rainbow/rainbow_mirror_temp", typeof(Material)) as Material;
		
		
		sound_hit_slide = Resources.Load("RGresources/Audios/hit_object/hit_slide", typeof(AudioClip)) as AudioClip;
		sound_up_speed = Resources.Load("RGresources/Audios/hit_object/power_up", typeof(AudioClip)) as AudioClip;
		sound_down_speed = Resources.Load("RGresources/Audios/hit_object/magic_bad_object", typeof(AudioClip)) as AudioClip;
		// The main materials start at alpha_rainbow_color and the temp materials at
		// alpha_rainbow_bw.
		material_rainbow_mirror.color = alpha_rainbow_color;
		material_rainbow.color = alpha_rainbow_color;
		
		material_rainbow_temp.color	 		  = alpha_rainbow_bw ;
		material_rainbow_mirror_temp.color    = alpha_rainbow_bw ;
		
		// Swapping the two targets makes the first fade move each material set toward the other
		// colour. fade_out_in_texture swaps them back when it ends.
		Color vColor;
		vColor = alpha_rainbow_color;
		alpha_rainbow_color = alpha_rainbow_bw;	
		alpha_rainbow_bw = vColor;
		
		
		//tao object snail
		object_snail = (Transform)Instantiate(particle_snail,Vector3.zero,Quaternion.identity);
		object_snail.parent = position_particle_snail;
		object_snail.localPosition = Vector3.zero;
		
		
		
		//cham cham
		script_PlayPaticlebackground = (PlayPaticlebackground)particle_background.GetComponent("PlayPaticlebackground");
		
		script_ScriptGUI = (ScriptGUI)mainGUI.GetComponent("ScriptGUI");
		script_logic = (FunctionGameLogic)gameObject.GetComponent("FunctionGameLogic");
		script_readXML = (dc)gameObject.GetComponent("dc");
		
	 	script_show_letter = (show_letter)gameObject.GetComponent("show_letter");
		
		// Must come after script_readXML is fetched, because getWayPoints passes the array to it.
		// It must also come before vArrTra is indexed below, which needs at least two children.
		getWayPoints();
		
		vStart = vArrTra[0].position ;
		vEnd   = vArrTra[1].position ;
		
		vM0			= vStart;
		vA 		= vEnd - vStart;
		
		//update for getMarker
		script_ScriptGUI.update_total_marker_(vArrTra.Length) ;
		
		//create letter
		distance_between_letter = script_readXML.getFrequence() * 2 ;
		
		//get persentdown speed
		persent_down_speed = (int)script_readXML.getPersentDownSpeed();
		
	}
	
	
	bool isFall;
	float timeFall;
	public virtual void Update (){
		if(isFall){
			
			timeFall+= Time.deltaTime;
			if(timeFall> 0.5f){
				isFall = false;
				timeFall = 0;
			}
			// For 0.5 s after a fall the player is held at the start of the segment it was on (the
			// first waypoint before any switch).
			transform.position = vArrTra[Mathf.Max(iCount-2, 0)].position;
		}
		else{
		
			// These timed effects run before the pause check, so they keep counting while
			// ScriptGUI.pause is set.
			if(AtDestination)	DownSpeedAtDestination();
			
			if(flag_start_timeUpSpeed) auto_get_letter();

			EffectCameraShake();
			
			if(flag_start_timeParticle) stopParticleSnail(); 
			
			if(start_fade_texture) fade_out_in_texture();
			
			
			if(sparticle_right){
				sparticle_right.SendMessage("setIndex",iCount);
					
				sparticle_left.SendMessage("setIndex",iCount);
					
			}
		
			if(ScriptGUI.pause) return;
			
			// Once the last-but-one index is reached, no movement branch runs and the player
			// stops. This also keeps vArrTra[iCount] in NavigateToWardsWaypoint within the array.
			if(iCount == vArrTra.Length-1 ){
					if(!finish_level)
						finish_level = true;
				
			}
			else if(!start_){ 
					
					if(rotateCamera)
						Camera.main.transform.RotateAround(gameComputer.position , new Vector3(0,1,0), 350.4921f / time_rotate_Camera * Time.deltaTime);
				
			}
			
			else{
				// Projects onto the direction toward last frame's look-ahead vTemp, computed at
				// time_+3 below. The first frame uses the default vTemp.
				algorithmCalculatorPoint();
	
				if(!special_speed)	speedMoveObj	   = script_logic.Speed_Z  (speedMoveObj,0);
				ControllCharacter();
	
			
				NavigateToWardsWaypoint 	();
				
				//Game Logic
				time_ +=  Time.deltaTime*speedMoveObj;
				
				//Calculator for rotate Object
				vTemp.x = vM0.x + vA.x*time_;
			 	vTemp.y = vM0.y + vA.y*time_;
				vTemp.z = vM0.z + vA.z*time_;
	
							
				// Passes the component of the segment vector along the player's right axis, so the
				// sign tells which side the path turns toward.
				angle_ = script_logic.ControllRotate (Vector3.Dot(transform.right , vA),speedMoveObj );
				
				
				
				// transform.Rotate takes degrees, so an angle_ of 50 turns by π, about 3.14
				// degrees, this frame.
				RotateCharacter	(angle_*Mathf.PI/50);
	
				
				//Flow follow edge
				vTemp.x = vM0.x + vA.x*(time_ +3);
			 	vTemp.y = vM0.y + vA.y*(time_ +3);
				vTemp.z = vM0.z + vA.z*(time_ +3);
				
				
				move_controll = 0;
			
			}
		}
	}
	Vector3 vector_controll= Vector3.zero;
	Vector3 vector_move		= Vector3.zero;
	Quaternion angle_scooter = Quaternion.identity;
	
	float axis_horizontal;
	float iphoneY;
	
	//Control Character
	public virtual void ControllCharacter (){
		//control character
		vector_controll = Vector3.zero;
		
		angle_scooter = Quaternion.identity;
		
		// Steering priority: accelerometer tilt past 0.2, then the Horizontal axis, then
		// move_controll past 0.2, otherwise the scooter levels out.
		axis_horizontal	 = Input.GetAxis("Horizontal");
		
		//iPhone contronller
		iphoneY = Input.acceleration.x;
		
		if(Mathf.Abs(iphoneY) > 0.2f ){
			
			// Only the sign of the tilt is used for the scooter lean, a fixed 0.2 roll. Tilt size
			// still sets the sideways speed below.
			angle_scooter.SetEulerAngles (0,0,-iphoneY / Mathf.Abs(iphoneY) *0.6f / 3);
			
				
			
			
			if(scooter)scooter.localRotation =  Quaternion.Lerp (scooter.localRotation,angle_scooter,Time.deltaTime);
			
			// Shrinks the magnitude by downSpeedHorizontal and keeps the sign. For example 0.5
			// with 0.1 gives 0.4, but 0.05 with 0.1 gives 0.05 because of the outer Abs.
			if(iphoneY > 0)
				iphoneY = Mathf.Abs(Mathf.Abs (iphoneY) - downSpeedHorizontal);
			else
				iphoneY = -Mathf.Abs(Mathf.Abs (iphoneY) - downSpeedHorizontal);

			vector_controll = transform.right * Time.deltaTime 
				 * iphoneY* speedMoveObj/2;
		
		}
		else
		//Editor Control
		if(axis_horizontal != 0){
			
			angle_scooter.SetEulerAngles (0,0,-axis_horizontal/3);
			if(scooter)scooter.localRotation =  Quaternion.Lerp (scooter.localRotation,angle_scooter,Time.deltaTime);

			if(axis_horizontal > 0 )
				axis_horizontal = Mathf.Abs(Mathf.Abs (axis_horizontal) - downSpeedHorizontal);
			else
				axis_horizontal = -Mathf.Abs(Mathf.Abs (axis_horizontal) - downSpeedHorizontal);
			
			vector_controll = transform.right * Time.deltaTime 
				 * axis_horizontal* speedMoveObj/2;
		}
		else
		//Auto Control
		if(Mathf.Abs(move_controll) >0.2f){
			
			// The auto-steer value from setMoveControll is used only when neither tilt nor axis
			// input is active.
			angle_scooter.SetEulerAngles (0,0,-move_controll/3);
			
			if(scooter)scooter.localRotation =  Quaternion.Lerp (scooter.localRotation,angle_scooter,Time.deltaTime);
			
			if(move_controll > 0) 
				move_controll = Mathf.Abs (Mathf.Abs (move_controll) - downSpeedHorizontal );
			else
				move_controll = -Mathf.Abs (Mathf.Abs (move_controll) - downSpeedHorizontal );
			
			
			
			vector_controll = transform.right * Time.deltaTime 
				 * move_controll* speedMoveObj/2;
			
		}
		else{
			angle_scooter.SetEulerAngles (0,0,0);
			if(scooter)scooter.localRotation =  Quaternion.Lerp (scooter.localRotation,angle_scooter,Time.deltaTime);
			
		}	
		
		
		//Move Character
		vector_move		= transform.forward * Time.deltaTime * speedMoveObj ;
		
		// Predicts where this frame's moves would land, so the path check runs before anything is
		// applied.
		temp_position  = transform.position;
		
		temp_position += vector_controll;
		temp_position += vector_move;
		
		
		//Bang ban calculator
		distance_ =(vM.x - temp_position.x)*(vM.x - temp_position.x) +
   						 (vM.z - temp_position.z)*(vM.z - temp_position.z);
  	
		
		//Tich vo huong
		dot = Vector3.Dot	 (transform.right,transform.position - vM);
		
		// vM is the projection on the path line and dot is positive when the player is right of
		// it.
		if(!cancel_controll)
		{
		
			// Between the two limits, the 0.1 set here is reduced again in the else branch. At 60
			// fps this leaves about 0.1 - 0.083 = 0.017.
			if(distance_ >limit_rainbow)	downSpeedHorizontal = 0.1f;
			
			
			
			// Beyond the outer limit, this frame's moves are not applied. The hit effect gets
			// -dot, so its sign is the opposite of the side the player is on.
			if(distance_ > limit_rainbow_max){
				
				if(!float.IsNaN(dot))
					StartCoroutine ( effect_hit_side(-dot));
				
				
				
				cancel_controll = true;
			}
			
			else{
					// Steering damping fades out at 5 per second, clamped at 0, while the player
					// stays near the path.
					downSpeedHorizontal -= Time.deltaTime *5;
					
					if(downSpeedHorizontal<0)	downSpeedHorizontal = 0;
						
					SimpleHorizontal	(vector_controll);
					SimpleMove 	(vector_move);		
				
				
			}
		}
		else{
			
			if(distance_  <= 1 ){
				cancel_controll = false;
			}
		}
		
		
		
		// Pushes the player back across the path and forward. At speed 10 and dot 2 the force is
		// -120 along right plus 60 along forward. Speed is then divided by 1.5 unless a special
		// speed is active.
		if(cancel_controll)	
		{
			cancel_controll = false;
			// A zero-length path direction makes t_ and vM NaN in algorithmCalculatorPoint, so dot
			// is NaN. This guard then skips the force.
			if(!float.IsNaN(dot))
				rigidbody.AddForce(transform.right * 6 *speedMoveObj*(-dot)
		  					+ transform.forward * speedMoveObj*6);
			
			if(!special_speed) 	speedMoveObj /=1.5f;
		}
		
		// Runs after the move, so a step off the ground is caught in the same frame.
		checkFall();
	}
	
	RaycastHit hit_checkFall;
	
	string position_fall;
	//checkFall
	public virtual void checkFall(){
		// If nothing is within 5 units below, Update holds the player at the segment start for 0.5
		// s.
		if( !Physics.Raycast(transform.position, - transform.up ,out hit_checkFall , 5f )){
			isFall = true;
			cancel_controll = false;
		}
	}
	public virtual void ForceCharacter (float direct){
		rigidbody.AddForce(transform.right * direct);
	}
	public virtual void algorithmCalculatorPoint(){
		a = vTemp.x - vStart.x;
		b = vTemp.y - vStart.y;
		c = vTemp.z - vStart.z;
		// Standard point-to-line projection: t_ = d·(P - vStart) / |d|² with d = vTemp - vStart.
		// vM depends only on d's direction, not its length.
		t_ = (a* transform.position.x +  
			b*transform.position.y + 
			c*transform.position.z - (a*vStart.x +
							b*vStart.y +
							c*vStart.z))
			/(a*a+b*b+c*c);
		vM  = new Vector3(vStart.x + a*t_,
			vStart.y + b*t_,
			vStart.z + c*t_);
	}
	
	/// <summary>
	/// The slowdown and effect happen only when effect_hit is assigned. The effect is parented to
	/// the camera and destroyed after 1.2 s.
	/// </summary>
	public virtual IEnumerator effect_hit_side(float dicrect){
		
		if(effect_hit){
		
			if(!special_speed)
				speedMoveObj = script_logic.FRICTION_X(speedMoveObj);
		
			
			Transform object_ = null;
			// A positive value (player left of the path) spawns the effect 8 units to the camera's
			// left, facing right. Otherwise it spawns mirrored on the right.
			if(dicrect > 0 )
			{
				object_ = (Transform)Instantiate(effect_hit,Camera.main.transform.position,Quaternion.LookRotation(transform.right));
				object_.position += transform.right*(-8)  + transform.up*(-2);
			}
			else
			{
				object_ = (Transform)Instantiate(effect_hit,Camera.main.transform.position,Quaternion.LookRotation(transform.right *(-1)));
				object_.position += transform.right*(8)  + transform.up*(-2);
			}
				object_.parent = Camera.main.transform;
				object_.position += transform.forward*5;
				yield return new WaitForSeconds(1.2f);
				
				Destroy(object_.gameObject);
		}
	}
	//get waypoint
	public virtual void getWayPoints(){
		// Waypoints are the direct children of waypoint, in hierarchy order.
		vArrTra = new Transform[waypoint.GetChildCount()];
		
		int j = 0;

		foreach(Transform t  in waypoint){
			vArrTra[j] = t;
			j++;
			}
		
		//read XML after read way point
		script_readXML.readXML(vArrTra);
				
	}
	
	
	/// <summary>
	/// Switches segment when the approached waypoint is behind the player, meaning the dot with
	/// forward is negative. The negated &gt;= test also switches on NaN.
	/// </summary>
	public virtual void NavigateToWardsWaypoint(){
		//Position of camera to Waypoint
		if(!(Vector3.Dot(transform.forward,
			 -transform.position + vArrTra[iCount-1].position) >=0))
		{
			// The first switch rebuilds the same vArrTra[0]→[1] segment as Start. Later switches
			// move one waypoint ahead.
			time_ = 0;
			vStart = vArrTra[iCount-1].position ;
			vEnd   = vArrTra[iCount].position ;
			
			vM0			= vStart;
			vA 		= vEnd - vStart  ;
	
			// With getFrequence returning 3, distance_between_letter is 6, so a letter is created
			// whenever iCount reaches a multiple of 6.
			iCount++;
			
			//update marker
			script_ScriptGUI.update_marker_completed(iCount);
			
			//create letter
			if(iCount % distance_between_letter == 0) script_readXML.createLetter();
			
		}
	}
	
	public virtual void SimpleMove(Vector3 v){
		
		transform.position += v;
		
		
	}
	
	
	public virtual void SimpleHorizontal(Vector3 axist	){
		transform.position +=  axist;
		
	}
	
	public virtual void RotateCharacter(float angle){

		transform.Rotate(0,angle,0);
		
		
	}
	public virtual void waitStart(){
		
		//for test
		if(scooter)scooter.renderer.enabled = true;
		
		
		ControllDalnelia_auto script_Dalnelia =
		 	(ControllDalnelia_auto) gameComputer.GetComponent("ControllDalnelia_auto");
		
		MoveCamera script_Camera = (MoveCamera)Camera.main.transform.GetComponent("MoveCamera");
			
		script_Camera.flow_character();
		
		script_Dalnelia.waitStart();
		// Enables the movement branch of Update. Before this, Update only orbits the camera when
		// rotateCamera is set.
		start_ = true;
	}
	public virtual void setRotateCamera(float time_){
		
		
		
		ControllDalnelia_auto script_Dalnelia =
		 	(ControllDalnelia_auto) gameComputer.GetComponent("ControllDalnelia_auto");
		
		
		script_Dalnelia.startAnimation();
		
		rotateCamera = true;
		
		// Sets the orbit duration used by Update's rotation rate.
		time_rotate_Camera = time_;
	}
	
	
	
	 public virtual float getSpeedCurrent (){
		 return speedMoveObj;
	 }
	
	
	
	//upSpeed
	public virtual void UpSpeed (){

		// The boost lasts until auto_get_letter reaches 10 s. Speed_Z still adjusts it each frame
		// unless special_speed is set.
		speedMoveObj = 26;
		flag_start_timeUpSpeed = true;
	}
	public virtual void DownSpeed (){
		
		// Divides by the integer percentage read from XML, so a value of 2 halves the speed.
		speedMoveObj/= persent_down_speed;
	}
	//move controll object,for red object and blue object
	public virtual void setMoveControll(float v){
		move_controll = v;

	}
	//set blacknwhite for rainbow
	public virtual void setWhite_Black_forRainBow(){
		// The fade starts immediately, and the snail timer starts another fade after 5 s,
		// reversing it.
		particle_background.renderer.enabled = false;
		
		start_fade_texture = true;
		
		time_fade = 0;
		
		flag_start_timeParticle = true ;

		
	}
	
	
	public virtual void auto_get_letter(){
		time_up_speed += Time.deltaTime;
		
		// After 10 s of boost, clears the special state, hides the background particles and turns
		// the flow off through ApplyFlow(false).
		if(time_up_speed >= 10){
			flag_start_timeUpSpeed = false;
			time_up_speed = 0;
			special_speed = false;
			particle_background.renderer.enabled = false;
			
			
			script_readXML.ApplyFlow(false);
			
			
		}
		
	}
	public virtual void stopParticleSnail(){
		time_stop += Time.deltaTime;
		
		// After 5 s, stops snail emission and restarts the fade from 0.
		if(time_stop >5 ){
			special_speed = false;
			
			//stop object
			ParticleEmitter pe = (ParticleEmitter)object_snail.GetComponent("EllipsoidParticleEmitter");
			pe.emit = false;
			
			flag_start_timeParticle = false ;
			
	
			time_stop = 0;
			time_fade = 0;
			//start fade
			start_fade_texture = true;
		}
		
	}
	
	
	
	//fade texture in and out
	public virtual void fade_out_in_texture(){
	
		float step = Time.deltaTime * 1;
		// Each frame moves each colour a fraction Time.deltaTime toward its target. After 3 s at
		// 60 fps about (1-1/60)^180 ≈ 5% of the gap remains.
		if(time_fade < 3){
			print  ("fade " + time_fade);
			time_fade += Time.deltaTime;
		
			material_rainbow_mirror.color = 
				Color.Lerp(material_rainbow_mirror.color , alpha_rainbow_color,step);
			
			material_rainbow.color = 
				Color.Lerp(material_rainbow.color , alpha_rainbow_color,step);
			
			material_rainbow_mirror_temp.color = 
				Color.Lerp(material_rainbow_mirror_temp.color , alpha_rainbow_bw,step);
			
			material_rainbow_temp.color = 
				Color.Lerp(material_rainbow_temp.color , alpha_rainbow_bw,step);
			
			
		}
		else{
			// Swapping the targets makes the next fade run in the opposite direction.
			start_fade_texture = false;
			
			Color vColor;
			vColor = alpha_rainbow_color;
			alpha_rainbow_color = alpha_rainbow_bw;	
			alpha_rainbow_bw = vColor;
		
		}
	}
	
	Vector3 temp_position;
	float distance_;
	float dot;
	public virtual void DownSpeedAtDestination(){
		special_speed = true;
		
		
		AtDestination = true;
		
		// special_speed keeps Speed_Z and hit slowdowns from changing the speed while it eases
		// toward 0 at rate 2 per second.
		speedMoveObj = Mathf.Lerp(speedMoveObj , 0 ,Time.deltaTime*2);
	}
	
	public virtual void EffectCameraShake(){
	
		if(shake>0){
			// While shake is positive, jitters the camera within 0.2 units and perturbs z and w of
			// originRotation by up to ±0.02. shake falls by decreaseFactor per second.
			Camera.main.transform.position += Random.insideUnitSphere*shakeAmount;
			
			Camera.main.transform.rotation = 
			new Quaternion(originRotation.x,
			originRotation.y,
			originRotation.z + Random.Range(-0.1f,0.1f)*.2f,
			originRotation.w + Random.Range(-0.1f,0.1f)*.2f);
			
			shake -= Time.deltaTime * decreaseFactor;
		}
		else{
			shake =0;
			
		}
	}
	/// <summary>
	/// Stores the base rotation that camera shake perturbs.
	/// </summary>
	public virtual void SetOriginRotation(Quaternion q){
	
		originRotation = q;
	}
}
