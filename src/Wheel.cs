using System;
using UnityEngine;

using Object = UnityEngine.Object;

/// <summary>
/// Update and OnGUI also run in the editor, so the wheel shows outside play mode.
/// </summary>
[ExecuteInEditMode]
public class Wheel: MonoBehaviour {
	
	float wheelSize = 20f;
	float wheelSizeW, wheelSizeH, wheelSizeCor;
	
	[SerializeField] Texture2D wheelTexture = default(Texture2D);
	public static float wheelAngle = 0;
	
	float maximumAngle = 400f;
	
	bool wheelBeingHeld = false;
	bool wheelBeingHeldMause = false;
	
	Rect wheelPosition = new Rect();
	Vector2 wheelCenter = Vector2.zero;
	Vector2 deltaPivot = Vector2.zero;
	float wheelTempAngle = 0;
	float wheelNewAngle = 0;
	
	[HideInInspector]
	public float SteerAngl = 0;
	float wheelReturnSpeed = 150f;
	
	float Height;
	float Width;
	bool Touches;
	Vector2 touchPosition;
	int touchId = -1;
	
void Start(){
}
 
/// <summary>
/// Transform x and y are read as percentages of the screen. For 800x480 the side is 20 * (8 + 4.8 *
/// 4.8 / 8) = 217.6 px.
/// </summary>
void Update () {
		Height = Screen.height/100f;  
		Width = Screen.width/100f;
		Vector3 position = this.transform.position;
		position.x = position.x * Width;
		position.y = position.y * Height;
		
		wheelSizeCor = Width/Height;
			
		wheelSizeW = wheelSize * (Width + Height/wheelSizeCor);
		wheelSizeH = 1;
		/* Cтруктура Rect  содержит значения положения, а также ширину и высоту прямоугольной области на экране. */
		wheelPosition = new Rect(position.x, position.y, wheelSizeW, wheelSizeW);
		
		/* Cтруктура Vector2 представляет собой строительный блок для целый ряд функций в Unity и используется, чтобы описать, среди прочего, позиция объекта или,  scrollPosition */ 
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height -wheelPosition.y - wheelPosition.height * 0.5f);
	
		touchPosition = Vector2.zero;
		bool wheelReturned = false;
		
		SteerAngl = - (wheelAngle/maximumAngle);
		
		
		// логика прикосновения игрока к рулю
		if (!wheelBeingHeldMause){
			if (wheelBeingHeld){
				// Only the finger that grabbed the wheel is followed. If it ends, is canceled or is
				// missing, the wheel is let go; a missing one leaves touchPosition at the centre,
				// so nothing turns.
				touchPosition = wheelCenter;
				wheelBeingHeld = false;
				foreach (Touch tempTouch in Input.touches){
					if (tempTouch.fingerId == touchId){
						touchPosition = tempTouch.position;
						wheelBeingHeld = true;
						if (tempTouch.phase == TouchPhase.Ended || tempTouch.phase == TouchPhase.Canceled){
							wheelBeingHeld = false;
						}
						break;
					}
				}
				Vector2 t = touchPosition;/* Возвращает в t точку TP */
				// Angle from straight up is unsigned (0..180), so the side of the centre sets the
				// turn direction.
				wheelNewAngle = Vector2.Angle(Vector2.up, t - wheelCenter);
				// Within 8% of the width of the centre nothing turns, which keeps the unstable
				// angle near the centre from spinning the wheel.
				if (Vector2.Distance(touchPosition, wheelCenter) > (wheelPosition.xMax-wheelPosition.xMin) * 0.08f){
					if (touchPosition.x > wheelCenter.x)
					{
						wheelAngle -= wheelNewAngle - wheelTempAngle;	
					}
					else
					{
						wheelAngle += wheelNewAngle - wheelTempAngle;
					}
				}
				if (wheelAngle > maximumAngle)
				{
					wheelAngle = maximumAngle;
				}
				else if (wheelAngle < - maximumAngle)
				{
					wheelAngle = -maximumAngle;
				}
				wheelTempAngle = wheelNewAngle;
			}
			else{
				foreach (Touch touch in Input.touches){
					// A grab counts only within 90% of the width of the centre.
					if (touch.phase == TouchPhase.Began && Vector2.Distance(touch.position,wheelCenter) < ((wheelPosition.xMax-wheelPosition.xMin) * 0.9f)){
						wheelBeingHeld = true;
						wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
						touchId = touch.fingerId;
						break;
					}
				}
				if (!Mathf.Approximately(0f, wheelAngle)){
					// Returns to centre at 150 degrees per second, once a frame: the mouse branch
					// below then skips its own return. The final small step snaps to zero.
					wheelReturned = true;
					float stabilizationSpeed = wheelReturnSpeed*Time.deltaTime;
					if (Mathf.Abs(stabilizationSpeed) > Mathf.Abs(wheelAngle))
					{
						wheelAngle = 0f;
					}
					else if (wheelAngle > 0)
						wheelAngle -= stabilizationSpeed;
					else
						wheelAngle += stabilizationSpeed;
				}
			}
		}
		// Touch and mouse exclude each other: each is handled only while the other is not holding.
		if (!wheelBeingHeld){
			if (wheelBeingHeldMause){
				Vector2 m = (Vector2)Input.mousePosition;/* Возвращает в TS позицию мыши */
				if (Input.GetMouseButtonUp(0)){
					wheelBeingHeldMause = false;
				}
				wheelNewAngle = Vector2.Angle(Vector2.up, m - wheelCenter);
				if (Vector2.Distance((Vector2)Input.mousePosition, wheelCenter) > (wheelPosition.xMax-wheelPosition.xMin) * 0.08f)
				{
					if (m.x > wheelCenter.x)
					{
						wheelAngle -= wheelNewAngle - wheelTempAngle;	
					}
					else
					{
						wheelAngle += wheelNewAngle - wheelTempAngle;
					}
				}
				if (wheelAngle > maximumAngle)
				{
					wheelAngle = maximumAngle;
				}
				else if (wheelAngle < - maximumAngle)
				{
					wheelAngle = -maximumAngle;
				}
				wheelTempAngle = wheelNewAngle;
			}
			else
			{
				if ((Input.GetMouseButtonDown(0)) && (Vector2.Distance((Vector2)Input.mousePosition, wheelCenter) < (wheelPosition.xMax-wheelPosition.xMin) * 0.9f))
				{
					Vector2 m = (Vector2)Input.mousePosition;
					wheelBeingHeldMause = true;
					wheelTempAngle = Vector2.Angle(Vector2.up, m - wheelCenter);
				}
				if (!wheelReturned && !Mathf.Approximately(0f, wheelAngle))
				{
					float stabilizationSpeed = wheelReturnSpeed*Time.deltaTime;
					if (Mathf.Abs(stabilizationSpeed) > Mathf.Abs(wheelAngle))
					{
						wheelAngle = 0f;
						return;
					}
					if (wheelAngle > 0)
						wheelAngle -= stabilizationSpeed;
					else
						wheelAngle += stabilizationSpeed;
				}
			}
		}
	}
	
	void OnGUI(){
		if(VehicleControl.sw == 1){
	 // The GUI matrix is restored after drawing so later GUI is not rotated.
	 Matrix4x4 matrix = GUI.matrix;
	GUIUtility.RotateAroundPivot(-wheelAngle,  wheelPosition.center + deltaPivot);
		GUI.DrawTexture(wheelPosition, wheelTexture);
	GUI.matrix = matrix;
		}
	}
 
}
