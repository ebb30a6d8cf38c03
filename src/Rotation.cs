/*
 * Turns keyboard, mouse or touch input into a steering-wheel angle, draws the wheel, and passes
 * the angle to CarController as total/divider. total holds the wheel rotation in degrees. In the
 * editor the Horizontal axis adds to it and the mouse drags it; on other platforms touches inside
 * steeringRect2 drag it. A drag runs in order: OnDown records the start angle, each OnDrag adds
 * the change and advances that angle, and OnUp sets isMouseUp so Update springs total back toward
 * zero. OnGUI clamps total and draws the wheel rotated by it.
 */
using UnityEngine;
public class Rotation : MonoBehaviour
{
	private	bool flag=false;
	private	bool isMouseUp=false;
	/// <summary>
	/// steeringRect is where the wheel is drawn and steeringRect2 is the touch hit area, both in
	/// GUI coordinates with y measured from the top.
	/// </summary>
	private	Rect steeringRect,steeringRect2;
	public Texture2D texture_steering;
	private	float stx,sty;
	private	CarController carScript;
	private	Vector2 p1,p2;
	private	float angle2;
	private	float angle1;
	/// <summary>
	/// A clockwise drag raises this value, and OnDrag and OnGUI hold it within -270 to 270.
	/// </summary>
	private	float total=0f;
	private float prevtotal=0f;
	private	bool isClockwise=false;
	public	static	bool stopsteer=true;

	private	bool isPaused=false;
	
	private	int Platform;
    RaycastHit hit,hit2;
    int steeringTouchPoint = 0;
	
	void Pause(bool val)
	{
		isPaused=val;
	}
	
	void Start()
	{
		texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
		// Positions come from an 800x480 layout, so sty is 230/480 of the screen height, e.g. 460
		// on a 960-pixel-high screen.
		sty=Utils.getY(230f);
		stx=Utils.getX(50f);
		flag=false;
		carScript = (CarController)transform.GetComponent("CarController");
		steeringRect = new Rect(stx,sty, Utils.getX(texture_steering.width-60),Utils.getX(texture_steering.height-60));
		steeringRect2 = new Rect(0,sty-30f, Utils.getX(texture_steering.width-80),Utils.getY(texture_steering.height-40));
		// OSXEditor and WindowsEditor read the keyboard and mouse; everything else goes down the
		// touch path.
		Platform=(int)Application.platform;
		
	}	

	void Update()
	{
		if(!isPaused)
		{
			if(Platform==(int)RuntimePlatform.OSXEditor||Platform==(int)RuntimePlatform.WindowsEditor)
			{
				if (Input.GetAxis ("Horizontal")>0)
				{
					isMouseUp=false;
					// An axis value of 1 adds 8 degrees per frame; no clamp applies here, since
					// OnDrag and OnGUI do that.
					total+=Input.GetAxis ("Horizontal")*8;
					carScript.steer=(total/carScript.divider);
					
				}
				if (Input.GetAxis ("Horizontal")<0)
				{
					isMouseUp=false;
					total+=Input.GetAxis ("Horizontal")*8;
					carScript.steer=(total/carScript.divider);
					
				}
				else if(Input.GetAxis ("Horizontal")==0 )
				{
					isMouseUp=true;
					
				}
				
				if(Input.GetMouseButtonDown (0))
				{
					OnDown (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
					
				}
				if(Input.GetMouseButton (0))
				{
					OnDrag (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
					
				}
				else if(Input.GetMouseButtonUp(0))
				{
					OnUp ();
				}
			}
			else
			{
				if(Input.touchCount == 0)
					OnUp();

                for(int i=0; i<Input.touchCount; i++)
                {
                     if (Input.GetTouch(i).phase == TouchPhase.Began && isInBounds(Input.GetTouch(i).position))
			         {							
				         OnDown(Input.GetTouch(i).position);
                         // Stores the fingerId and not the touch index, which shifts once earlier
                         // touches end.
                         steeringTouchPoint = Input.GetTouch(i).fingerId;
			         }
			         // Any moving touch inside the hit area drags the wheel; only Ended and
			         // Canceled compare against the stored fingerId.
			         if(Input.GetTouch(i).phase == TouchPhase.Moved && isInBounds(Input.GetTouch(i).position))
			         {
				         OnDrag(Input.GetTouch(i).position);
			         }
			         else if(Input.GetTouch(i).phase == TouchPhase.Ended)
			         {
                        if(Input.GetTouch(i).fingerId == steeringTouchPoint)
				         OnUp();
			         }
                    else if(Input.GetTouch(i).phase == TouchPhase.Canceled)
			         {
                        if(Input.GetTouch(i).fingerId == steeringTouchPoint)
				         OnUp();
			         }
                }
			}
		
			// Trace from total 30 with nothing held: 16, then 2, then -12, which clamps to 0.
			if(isMouseUp)
			{
				if(total>0)
				{
					// Spring-back step is 14 degrees per frame. Overshooting past zero clamps
					// to 0 and stops the return.
					total-=14f;
					if(total<0)
					{
						total=0;
						isMouseUp=false;
						
					}
					carScript.steer=(total/carScript.divider);
				}
				else if (total<0)
				{
					total+=14f;
					if(total>0)
					{
						total=0;
						isMouseUp=false;
					}
					carScript.steer=(total/carScript.divider);
				}
			}	
		}
	}
	
	bool isInBounds(Vector2 position)
	{
		// Touch and mouse positions count y from the bottom, while the GUI Rect counts from the
		// top, so y is flipped first.
		Vector2 touch = new Vector2(position.x,Screen.height - position.y);
		return (steeringRect2.Contains(touch));
	}
	void OnDown(Vector2 touch)
	{
		
		isMouseUp=false;
		p1=touch;
		angle1=GetAngleOfLineBetweenTwoPoints(new Vector2(stx+steeringRect.width/2, Screen.height -  sty-(steeringRect.height/2)), p1);
	}
	
	void OnDrag(Vector2 touch)
	{
		
		angle2=GetAngleOfLineBetweenTwoPoints(new Vector2(stx+steeringRect.width/2, Screen.height -  sty-(steeringRect.height/2)), touch);
		if(total>270)
			total=270;
		if(total<-270)
			total=-270;
		// Angles are cut to whole degrees, so a move within one degree adds nothing, yet angle1
		// still advances.
		int i1=(int)angle1;
		int i2=(int)angle2;
		
		
		if(i1!=i2)
		{
			
			
			// Below the centre, moving from -90 to -80 adds 80-90 = -10; above it, moving from 90
			// to 80 adds +10, so a clockwise drag raises total in both halves. A step whose angles
			// differ in sign adds nothing.
			if(i1<0 && i2<0)
			{
				total=total+Mathf.Abs(i2)-Mathf.Abs(i1);
				carScript.steer=(total/carScript.divider);
			}
			if(i1>0 && i2>0)
			{
				total=total+Mathf.Abs(i1)-Mathf.Abs(i2);
				carScript.steer=(total/carScript.divider);
			}
			if(total >=prevtotal)
				isClockwise=true;
			else if(total<=prevtotal)
				isClockwise=false;
			prevtotal=total;
		}
		angle1=angle2;
		p1=touch;
		
		
	}
	
	void OnUp()
	{
		angle1=angle2;
		isMouseUp=true;
		
	}
	
	
	private float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2) 
	{
		
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		// Direction from p1 to p2 in degrees, from -180 to 180, with 0 pointing right.
		return Mathf.Atan2(yDiff, xDiff) * 180.0f / Mathf.PI;
	}
	
	
	
	void OnGUI()
	{
		if(transform!=null)
		{
		
				if(total>270f)
					total=270f;
				if(total<-270f)
					total=-270f;
			GUI.color= new Color32(255, 255, 255,150);
			GUI.depth=2;
			GUI.color= new Color32(255, 255, 255,255);
			// The pivot is the same wheel centre in GUI coordinates, and the DrawTexture below
			// takes this rotation.
			GUIUtility.RotateAroundPivot(total, new Vector2(stx+steeringRect.width/2, sty+steeringRect.height/2));
			// The wheel is drawn only once the game has started and while it is neither paused nor
			// out of time.
			if (stopsteer && !TimeController.isTimeOver && !TimeController.isGamePaused && TimeController.Gamestart)
				GUI.DrawTexture(steeringRect,texture_steering);
		}
	}
	
}
