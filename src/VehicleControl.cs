/*
 * Drives a four-wheeled rigidbody car each physics step and shares speed, position and race state
 * through static fields that other scripts read and write. Start builds one WheelCollider object
 * per wheel mesh, tunes its suspension and friction, and resets the static flags, which keep their
 * values across scene reloads. FixedUpdate runs the main loop. It reads throttle from the Vertical
 * axis or the accelPr/brakePr flags, and steering from device tilt or Wheel.wheelAngle. It then
 * chooses gears, brakes, sets friction per axle and drops each wheel mesh onto the ground. Finally
 * it turns the averaged wheel rpm into motorRPM and motor torque. Update handles volume, speed in
 * km/h and manual shift keys, and the triggers set win only after "Cont" has been touched before
 * "Finish".
 */
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	
	/// <summary>
	/// Pairs a visible wheel mesh with its generated WheelCollider; rotation is the accumulated
	/// spin in degrees and curY is the mesh's starting local height, used as the upper clamp for
	/// suspension travel.
	/// </summary>
	private class WheelData
	{
		public Transform transform;
		public GameObject go;
		public WheelCollider col;
		public Vector3 startPos;
		public float rotation;
		public float maxSteer;
		public bool motor;
		public float curY;
	}
	
	/// <summary>
	/// Filled in Start in the order FR, FL, BR, BL; FixedUpdate treats indices 0-1 as the front
	/// axle and 2-3 as the rear.
	/// </summary>
	private WheelData[] wheels;
	public static int lvl;
	public static int access = 1;
	public static float maxSpeed = 230f;
	public static float maxBackSpeed = 60f;
	public static bool stopLight;
	public static int swCam;
	public static bool win;
	public static int sw = 1;
	private bool cont = false;
	private AudioSource source;
	public static float torque = 65f;
	
	/// <summary>
	/// Indexed like wheels, but only slots 2 and 3 are ever filled because particles are created
	/// only for wheelIndex &gt; 1.
	/// </summary>
	private GameObject[] Particle = new GameObject[4];
	
	public float suspensionDistance = 0.2f;
	public float springs = 1000.0f;
	public float dampers = 2.0f;
	public bool AutomaticWheelRadius = true;
	public float wheelRadius = 0.25f;
	public float brakeTorque = 300;
	public float wheelWeight = 3;
	public Vector3 shiftCentre = new Vector3(0f, -0.25f, 0f);
	
	public float maxSteerAngle = 40.0f;
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2500;
	public float idleRPM = 500;
	public float stiffness = 0.5f;
	public static float steer;
	/// <summary>
	/// Index 0 is reverse (negative ratio) and 1 to 5 are forward; currentGear indexes this array,
	/// and the ratio scales both motorRPM and torque.
	/// </summary>
	public float[] gears = new float[] {-10f,9f,6f,4.5f, 3f, 2.5f};
	public bool automatic = true;
	private float direct;
	private float y;
	public static bool crash;
	
	public Camera camera; 
	public static Camera cam;
	
	public static bool viewPressed;
	
	public bool showNormalGizmos;
	public static bool destroy;
	public GameObject checkForActive1;
	
	[HideInInspector]
	public int currentGear = 1;
	
	/// <summary>
	/// Torque multiplier per motorRPM band of efficiencyTableStep rpm each; for example 1800 rpm
	/// gives index 7 and a factor of 1.0.
	/// </summary>
	private float[] efficiencyTable = new float[]
	{
		0.6f,
		0.65f,
		0.7f,
		0.75f,
		0.8f,
		0.85f,
		0.9f,
		1.0f,
		1.0f,
		0.95f,
		0.8f,
		0.7f,
		0.6f,
		0.5f,
		0.45f,
		0.4f,
		0.36f,
		0.33f,
		0.3f,
		0.2f,
		0.1f,
		0.05f,
	};
	
	private float efficiencyTableStep = 250;
	
	public Transform wheelFR;
	public Transform wheelFL;
	public Transform wheelBR;
	public Transform wheelBL;
	public Transform carSteer;
	public Light[] brakeLights;
	public AudioClip brakeSound;
	public GameObject brakeParticle;
	public AudioSource switchGear;
	/// <summary>
	/// Reset at the start of every FixedUpdate: F/B are sideways values for the front and rear
	/// axles, FF/BF are forward values.
	/// </summary>
	private float asymptoteF;
	private float extremumF;
	private float asymptoteB;
	private float extremumB;
	private float asymptoteBF;
	private float extremumBF;
	private float asymptoteFF;
	private float extremumFF;
	
	private bool hBrake;
	public static float accel;
	public static bool brake;
	public static bool accelPr;
	public static bool brakePr;
	public JWheelDrive wheelDrive;
	private float shiftDelay;
	private AudioSource audioSource;
	public static bool fail;
	public static bool back;
	[HideInInspector]
	public float motorRPM;
	
	public static float speed;
	
	private float wantedRPM;
	private float curRotation;
	private float brackF;
	
	/// <summary>
	/// Creates a child "WheelCollider" object at the wheel's position with the car's orientation.
	/// It copies the radius from a collider briefly added to the mesh itself and then destroys that
	/// collider. Throws if the transform is unassigned.
	/// </summary>
	private WheelData SetWheelParams(Transform wheel, float maxSteer, bool motor, float curY)
	{
		if (!wheel)
		{
			throw new System.Exception("wheel not connected to script!");
		}
		
		var result = new WheelData();
		
		GameObject go = new GameObject("WheelCollider");
		go.transform.parent = transform;
		go.transform.position = wheel.position;
		go.transform.eulerAngles = transform.eulerAngles;
		
		// The curY argument is discarded here and replaced by the mesh's own local height.
		curY = wheel.transform.localPosition.y;
		wheel.transform.gameObject.AddComponent<WheelCollider>();
		
		WheelCollider wc = (WheelCollider)go.AddComponent(typeof(WheelCollider));
		wc.transform.localScale = wheel.transform.localScale;
		wc.radius = wheel.transform.GetComponent<WheelCollider>().radius;
		Destroy(wheel.transform.GetComponent<WheelCollider>());
		wc.motorTorque = 0f;
		
		
		result.transform = wheel;
		result.curY = curY;
		result.go = go;
		result.col = wc;
		result.startPos = go.transform.localPosition;
		result.maxSteer = maxSteer;
		result.motor = motor;
		
		return result;
	}
	
	void Start () 
	{	if(Menu.car == 1){
		shiftCentre.y = -1.5f;
		}
		if(Menu.car == 2){
		shiftCentre.y = -1.4f;
		}
		if(Menu.car == 3){
		shiftCentre.y = -1.3f;
		}
		if(Menu.car == 4){
		shiftCentre.y = -1.4f;
		}
		if(Menu.car == 5){
		shiftCentre.y = -0.1f;
		}
		
		cont = false;
		stopLight = false;
		win = false;
		crash = false;
		steer = 0f;
		back = false;
		fail = false;
		accel = 0f;
		brake = false;
		hBrake = false;
		destroy = false;
		source = (AudioSource)GetComponent(typeof(AudioSource));
		
		wheels = new WheelData[4];
		// Back wheels receive hasSteering as their motor flag, so Back or All drives the rear
		// axle; their maxSteer of 0 keeps them from steering.
		bool hasMotor = wheelDrive == JWheelDrive.Front || wheelDrive == JWheelDrive.All;
		bool hasSteering = wheelDrive == JWheelDrive.Back || wheelDrive == JWheelDrive.All;
		
		wheels[0] = SetWheelParams(wheelFR, maxSteerAngle, hasMotor, wheelFR.localPosition.y);
		wheels[1] = SetWheelParams(wheelFL, maxSteerAngle, hasMotor, wheelFL.localPosition.y);
		wheels[2] = SetWheelParams(wheelBR, 0, hasSteering, wheelBR.localPosition.y);
		wheels[3] = SetWheelParams(wheelBL, 0, hasSteering, wheelBL.localPosition.y);
		
		foreach(WheelData wheel in wheels)
		{
			WheelCollider wc = wheel.col;
			
			wc.suspensionDistance = suspensionDistance;
			
			JointSpring spring = wc.suspensionSpring;
			spring.spring = springs;
			spring.damper = dampers;
			wc.suspensionSpring = spring;
			
			if (!AutomaticWheelRadius)
			{
				wc.radius = wheelRadius;
			}
			wc.mass = wheelWeight;
			
			// Only the starting curve: FixedUpdate rewrites asymptote and extremum values on every
			// step.
			WheelFrictionCurve fFriction = wc.forwardFriction;
			fFriction.asymptoteValue = 10000f;
			fFriction.extremumSlip = 2.0f;
			fFriction.asymptoteSlip = 20.0f;
			fFriction.stiffness = stiffness;
			wc.forwardFriction = fFriction;
			
			WheelFrictionCurve sFriction = wc.sidewaysFriction;
			sFriction.asymptoteValue = 10000f;
			sFriction.asymptoteSlip = 2.0f;
			sFriction.stiffness = stiffness;
			wc.sidewaysFriction = sFriction;
		}
		
		// Both this and source get the first AudioSource, so Update's camera-based volume and
		// FixedUpdate's ramp toward 1 act on the same component.
		audioSource = (AudioSource)GetComponent(typeof(AudioSource));
	}

	void Update () 
	{
		if(swCam == 2){
		source.volume = 0.8f;
		}
		if(swCam == 0){
		source.volume = 1f;
		}
		if(swCam == 1){
		source.volume = 0.6f;
		}
		cam = camera;
		
		// Velocity is in m/s; multiplying by 3.6 gives km/h (10 m/s becomes 36), the unit used by
		// maxSpeed and every speed threshold here.
		speed = rigidbody.velocity.magnitude * 3.6f;
		
		if (Input.GetKeyDown("page up"))
		{
			ShiftUp();
		}
		if (Input.GetKeyDown("page down"))
		{
			ShiftDown();
		}
	}
	
	/// <summary>
	/// After an upshift, further shifts are blocked for one second by shiftDelay, and downshifts
	/// are blocked too; it stops at the last gear.
	/// </summary>
	public void ShiftUp()
	{
		float t = Time.timeSinceLevelLoad;
		
		if (t < shiftDelay)
		{
			return;
		}
		
		if (currentGear < gears.Length-1)
		{
			currentGear += 1;
			shiftDelay = t + 1f;
		}
	}
	/// <summary>
	/// Locks out shifts for 0.1 s, plays the gear sound if it is idle, and stops at gear 0
	/// (reverse).
	/// </summary>
	public void ShiftDown()
	{
		float t = Time.timeSinceLevelLoad;
		
		if (t < shiftDelay)
		{
			return;
		}
		if (currentGear > 0)
		{
			if (!switchGear.isPlaying)	
			{
				switchGear.audio.Play();
			}
			currentGear -= 1;
			shiftDelay = t + 0.1f;
		}
	}
	
	public static Vector3 destroyed;
	public static Quaternion des;
	public static Vector3 carPosition;
	public static float carRotation;
	public static float speedVectorX;
	public static float speedVectorZ;
	void FixedUpdate () 
	{
		destroyed = transform.position;
		des = transform.rotation;
		if(RocketDamage.explosion){
			if(checkForActive1 != null){
				checkForActive1.SetActive(false);
			}
			destroy = true;
		}
		speedVectorX = rigidbody.velocity.x;
		speedVectorZ = rigidbody.velocity.z;
		carPosition = transform.position;
		carRotation = transform.eulerAngles.y;
		
		// Sideways grip is lower while turning; when steer is near zero both axles are raised to
		// 10000/20000.
		hBrake = false;
		asymptoteF = 6000f;
		extremumF = 12000f;
		asymptoteB = 6000f;
		extremumB = 12000f;
		asymptoteBF = 10000f;
		extremumBF = 20000f;
		asymptoteFF = 10000f;
		extremumFF = 20000f;
		
		if (Mathf.Abs (steer) < 0.05f) 
		{
			asymptoteF = 10000f;
			extremumF = 20000f;
			asymptoteB = 10000f;
			extremumB = 20000f;
			asymptoteBF = 10000f;
			extremumBF = 20000f;
		}
		
		float deltaTime = Time.fixedDeltaTime;
		rigidbody.centerOfMass = shiftCentre;
		
		// Input is read only while checkForActive1 is missing or active; otherwise accel and steer
		// keep their last values. If both flags are set, accelPr is checked last and sets torque,
		// but it sets accel to 1 only below maxSpeed.
		if(checkForActive1 == null || checkForActive1.active){
			accel = Input.GetAxis("Vertical");
			stopLight = false;
			back = false;
			
			if(brakePr){
				accel = - 1f;
				torque = Character.accel*0.7f;
				if(Menu.car == 5){
				torque = Character.accel*0.5f*0.7f;
				}
				stopLight = true;
				back = true;
			}
			if(accelPr){
				if(speed < maxSpeed){
				accel = 1f;
				}
				torque = Character.accel;
				if(Menu.car == 5){
				torque = Character.accel*0.5f;
				}
			}
			
		
			
			// Tilt mode doubles and clamps acceleration.x. Wheel mode divides Wheel.wheelAngle
			// (range ±400) by 400 and flips the sign, so steer stays within -1..1.
			if(sw == 0){
			steer = Mathf.Clamp(Input.acceleration.x * 2, -1, 1);
			}
			if(sw == 1){
			steer = -Wheel.wheelAngle/400;
			}
		}
		if(fail || win){
			accel = 0;
			steer = 0;
		}
		
		if(carSteer){
			carSteer.localEulerAngles = new Vector3(0f, 0f, -steer*100f);
		}
		
		foreach(Light brakeLight in brakeLights)
		{
			// The light eases 10% per step toward 8 when braking, reversing or below 1 km/h, and
			// toward 0 otherwise.
			if (brake || accel < 0 || speed < 1)
			{
				brakeLight.intensity = Mathf.Lerp (brakeLight.intensity, 8f, 0.1f);
			}
			else
			{
				brakeLight.intensity = Mathf.Lerp (brakeLight.intensity, 0f, 0.1f);
			}
		}
		
		// Only one branch runs per step. Reverse is engaged from gear 1 below 5 km/h and left the
		// same way; otherwise shifts follow shiftUpRPM and shiftDownRPM, never dropping below gear
		// 1 automatically.
		if (automatic && currentGear == 1 && accel < 0)
		{
			if (speed < 5)
			{
				ShiftDown ();
			}
		}
		else if (automatic && currentGear == 0 && accel > 0)
		{
			if (speed < 5)
			{
				ShiftUp ();
			}
		}
		else if (automatic && motorRPM > shiftUpRPM && accel > 0 && !brake)
		{
			ShiftUp ();
		}
		else if (automatic && motorRPM < shiftDownRPM && currentGear > 1)
		{
			ShiftDown ();
		}
		
		// Moves the centre of mass against the throttle so the car pitches, less in higher gears:
		// accel 1 in gear 2 gives -0.25. In reverse, gears[0]*-10 is 100, so below 100 km/h accel
		// is negated and the braking branch below is not triggered.
		if (currentGear == 0)
		{
			shiftCentre.z = - accel/3f;
			if (speed < gears[0]*-10)
			{
				accel = -accel;
			}
		}
		else
		{	
			shiftCentre.z = - (accel/currentGear)/2f;
		}
		
		// Eases wantedRPM 10% per step toward 5500×accel; from 0 with accel 1 it goes 550, then
		// 1045. It later acts as the wheels' rpm ceiling.
		wantedRPM = 5500 * accel * 0.1f + wantedRPM*0.9f;
		
		float rpm = 0;
		int motoredWheels = 0;
		bool floorContact = false;
		int wheelIndex = 0;
		foreach(WheelData wheel in wheels)
		{
			WheelCollider col = wheel.col;
			
			if (wheel.motor)
			{
				// With brake held in gear 0 or 1, the wheel rpm is replaced by accel×idleRPM, and
				// the centre of mass oscillates through PingPong.
				if (brake && (currentGear < 2))
				{
					rpm += accel * idleRPM;
					if (rpm > 1.0f)
					{
						shiftCentre.z = Mathf.PingPong(Time.time * (accel*10), 1.0f) -0.5f;
					}
					else
					{
						shiftCentre.z = 0f;
					}
				}
				else
				{
					rpm += col.rpm;
				}
				
				motoredWheels += 1;
			}
			
			// Reverse throttle brakes every wheel at 300; the brake flag alone brakes only the
			// rear wheels. brackF rises toward 10 or 5 here, and skid particles fire when it
			// exceeds 3.
			if(brake || accel < 0){
				if((accel < 0) || (brake && ((wheel == wheels[2]) || (wheel == wheels[3])))){
					if(brake && accel > 0){
					brackF = Mathf.Lerp (brackF, 10, accel * Time.deltaTime);
					}
					else{
					brackF = Mathf.Lerp (brackF, 5, 0.2f * Time.deltaTime);
					}
					
					wantedRPM = 0f;
					col.brakeTorque = 300f;
					wheel.rotation = curRotation;
				}
				
			}
			else
			{ 
				// When coasting, the wheels hold 200 of brake torque with no throttle and 1 with
				// throttle. brackF drifts toward 1 above 20 km/h, toward 3 between 1 and 20 km/h,
				// and toward 0 when nearly stopped.
				if(accel == 0){
					col.brakeTorque = 200;
				}
				else{
					col.brakeTorque = 1;
				}
				
				if(speed > 1){
					if(speed > 20){
					brackF = Mathf.Lerp (brackF, 1, 0.01f);
					}
					else{
					brackF = Mathf.Lerp (brackF, 3, 0.01f);
					}
				}
				else{
					brackF = Mathf.Lerp (brackF, 0, 0.01f);
				}
				curRotation = wheel.rotation;
			}
			
			
			if (hBrake)
			{
				if ((wheel == wheels[0]) || (wheel == wheels[1]))
				{
					col.brakeTorque = 350f;
				}
			}
			
			WheelFrictionCurve fFriction = col.forwardFriction;
			fFriction.extremumSlip = 2.0f;
			fFriction.asymptoteSlip = 20.0f;
			
			if ((wheel == wheels[2]) || (wheel == wheels[3]))
			{ 	
				fFriction.asymptoteValue = asymptoteBF;
				fFriction.extremumValue = extremumBF;
			}
			
			if ((wheel == wheels[0]) || (wheel == wheels[1]))
			{ 	
				fFriction.asymptoteValue = asymptoteFF;
				fFriction.extremumValue = extremumFF;
			}
			
			fFriction.stiffness = stiffness;
			col.forwardFriction = fFriction;
			
			
			
			WheelFrictionCurve sFriction = col.sidewaysFriction;
			
			if (!hBrake)
			{
				if ((wheel == wheels[2]) || (wheel == wheels[3]))
				{ 	
					sFriction.asymptoteValue = asymptoteB;
					sFriction.extremumValue = extremumB;
				}
				
				if ((wheel == wheels[0]) || (wheel == wheels[1]))
				{ 	
					sFriction.asymptoteValue = asymptoteF;
					sFriction.extremumValue = extremumF;
				}
			}
			
			if (hBrake)
			{
				if ((wheel == wheels[2]) || (wheel == wheels[3]))
				{ 	
					sFriction.asymptoteValue = asymptoteB;
					sFriction.extremumValue = extremumB;
				}
			}
			
			if (hBrake)
			{
				if ((wheel == wheels[0]) || (wheel == wheels[1]))
				{ 	
					sFriction.asymptoteValue = asymptoteF;
					sFriction.extremumValue = extremumF;
				}
			}
			
			
			
			sFriction.stiffness = stiffness;
			col.sidewaysFriction = sFriction;
			
			// rpm×360/60 gives degrees per second, times the step; for example 600 rpm at 0.02 s
			// adds 72°, and Repeat keeps the result within 0..360.
			wheel.rotation = Mathf.Repeat (wheel.rotation + deltaTime * col.rpm * 360 / 60, 360);
			wheel.transform.localRotation = Quaternion.Euler (wheel.rotation, col.steerAngle, 0);
			
			Vector3 t = wheel.transform.localPosition;
			
			WheelHit hit;
			if (col.GetGroundHit(out hit))
			{
				
				// Each rear particle object is created once, parented to the car with the brake
				// clip. It emits when braking or skidding above 10 km/h, or at full throttle below
				// 60 km/h while not reversing.
				if (brakeParticle && wheelIndex > 1)
				{
					if (Particle[wheelIndex] == null)
					{
						Particle[wheelIndex] = Instantiate(brakeParticle, wheel.transform.position, Quaternion.identity) as GameObject;
						Particle[wheelIndex].name = "WheelParticle";
						Particle[wheelIndex].transform.parent = transform;
						Particle[wheelIndex].AddComponent<AudioSource>().clip = brakeSound;
					}
					
					ParticleEmitter emitter = Particle[wheelIndex].GetComponent<ParticleEmitter>();
					
					if (((brake || brackF > 3 || accel < 0) && speed > 10) || (speed < 60 && accel == 1 && !back))
					{
						if ((accel < 0) || ((brake || brackF > 3) && ((wheel == wheels[2]) || (wheel == wheels[3]))) || (speed < 60 && accel == 1 && !back))
						{
							if (!Particle[wheelIndex].audio.isPlaying)
							{
								Particle[wheelIndex].audio.Play();
							}
							
							emitter.emit = true;
							Particle[wheelIndex].audio.volume = Mathf.Clamp(speed/25, 0f, 1f);
						}
					}
					else
					{
						emitter.emit = false;
						Particle[wheelIndex].audio.volume = Mathf.Lerp(Particle[wheelIndex].audio.volume, 0, 0.1f);
					}
				}
				
				// Lowers the mesh so its rim meets the contact point, then clamps it between -10
				// and its rest height curY. When airborne, the mesh hangs at its start height
				// minus suspensionDistance.
				t.y -= Vector3.Dot (wheel.transform.position - hit.point, Vector3.up / transform.lossyScale.x) - col.radius;
				t.y = Mathf.Clamp(t.y, -10, wheel.curY);
				floorContact = floorContact || wheel.motor;
			}
			else
			{
				if (Particle[wheelIndex] != null && wheelIndex > 1)
				{
					ParticleEmitter emitter = Particle[wheelIndex].GetComponent<ParticleEmitter>();
					emitter.emit = false;
				}
				
				t.y = wheel.startPos.y - suspensionDistance;
			}
			
			wheelIndex++;
			wheel.transform.localPosition = t;
		}
		
		
		// Averages the motored wheels, so 400 and 600 rpm give 500. motorRPM then eases 5% per
		// step toward |rpm×ratio|, which is 4500 in gear 1 with ratio 9; values above 5500 are cut
		// to 5200.
		if (motoredWheels > 1)
		{
			rpm = rpm / motoredWheels;
		}
		motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs (rpm * gears[currentGear]);
		if (motorRPM > 5500f)
			motorRPM = 5200f;
		
		
		// Truncates to a 250-rpm band and clamps it into the table. With torque 65, ratio 9 and
		// index 7, newTorque is 585; it is negative in reverse.
		int index = (int)(motorRPM / efficiencyTableStep);
		if (index >= efficiencyTable.Length)
			index = efficiencyTable.Length - 1;
		if (index < 0)
			index = 0;
		
		float newTorque = torque * gears[currentGear] * efficiencyTable[index];
		
		
		
		foreach(WheelData wheel in wheels)
		{
			WheelCollider col = wheel.col;
			
			if (wheel.motor)
			{
				// Drive stops while the wheel spins faster than wantedRPM. Otherwise torque eases
				// 10% toward newTorque, and it is left unchanged while brake is held.
				if (Mathf.Abs (col.rpm) > Mathf.Abs (wantedRPM))
				{
					col.motorTorque = 0;
				}
				else
				{
					float curTorque = col.motorTorque;
					if(!brake){
						col.motorTorque = curTorque * 0.9f + newTorque * 0.1f;
					}
				}
			}
			
			// With brake held, the angle eases 2% per step. Otherwise the lock is divided by
			// speed/scale/maxSteerAngle, clamped to 1..40, so at 80 km/h, scale 1 and a 40° limit
			// the front wheels reach at most 20°.
			if(brake){
			col.steerAngle = Mathf.Lerp(col.steerAngle, steer * wheel.maxSteer, 0.02f);
			}
			else{
			float curAngle = Mathf.Clamp(speed / transform.lossyScale.x / maxSteerAngle, 1, maxSteerAngle);
			col.steerAngle = steer * (wheel.maxSteer/curAngle);
			}
		}
		
		if (audioSource != null)
		{
			// Pitch is 1 at idle and rises by 0.5 at shiftUpRPM, giving 1.5 at 2500 rpm; it is
			// clamped to 1..10.
			float gearNum = Mathf.Clamp( 1 + ((motorRPM - idleRPM) / (shiftUpRPM - idleRPM) * 0.5f), 1.0f, 10.0f);
			audioSource.pitch = gearNum;
			audioSource.volume = Mathf.MoveTowards(audioSource.volume, 1f, 0.02f);
		}
	}
	
	/// <summary>
	/// Draws only in edit mode: a body box and the centre of mass, in the car's local space.
	/// </summary>
	void OnDrawGizmos()
	{
		if (!showNormalGizmos || Application.isPlaying)
			return;
		
		Matrix4x4 matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
		Gizmos.matrix = matrix;
		Gizmos.color = new Color(1, 0, 0, 0.5f);
		Gizmos.DrawCube(Vector3.zero, new Vector3(2, 1.5f, 5));
		Gizmos.DrawSphere(shiftCentre / transform.lossyScale.x, 0.2f);
	}
	
	/// <summary>
	/// cont starts false in Start, so "Finish" counts only after "Cont" has been entered.
	/// </summary>
	void OnTriggerEnter (Collider collider) {
		if(collider.transform.name == "Finish" && cont){
		win = true;
		}
		if(collider.transform.name == "Cont"){
		cont = true;
		}
	}
	
	void OnTriggerExit(Collider coll){
	}
	
    void OnTriggerStay(Collider coll){
    }
}
