/*
 * On-screen joystick. While pressed, it snaps the pointer's offset from the joystick base to one
 * of eight directions, moves the knob there and maps that direction to walk, jump or duck on the
 * fighter. It also shows the skill button when the gauge is full and forwards the attack buttons
 * to the fighter. Releasing the pointer stops walking and ducking.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JoystickController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler{
	public GameObject joystickContainer;
	public GameObject joystick;
	public GameObject skillButton;

	public FighterController fighter;
	private Vector2 distancePos;
	
	private bool isDown;
	
	private Vector3 lastPointerPos;
	
	void Start () {
		
	}

	void Update () {
		if (isDown) {
			Vector3 currentPointerPos = Input.mousePosition;
			// With several fingers down, follows the touch nearest the last steering position so
			// that another finger does not take over the stick.
			if (Input.touchCount > 1) {
				Touch[] touches = Input.touches;

				float distance = int.MaxValue;
				int index = 0;
				for(int i = 0; i < touches.Length; i ++){
					if(Vector3.Distance(touches[i].position, lastPointerPos) < distance){
						distance = Vector3.Distance(touches[i].position, lastPointerPos);
						index = i;
					}
				}

				currentPointerPos = touches[index].position;

				distancePos = currentPointerPos - joystickContainer.transform.position;
			} else {
				distancePos = Input.mousePosition - joystickContainer.transform.position;
			}
			Vector3 direction = new Vector3 (0, 0, 0);
			// The larger axis becomes ±1 and the other is snapped from their ratio; for example,
			// offset (40, 25) gives a ratio of 0.625 and so direction (1, 1).
			if (Mathf.Abs(distancePos.x) > Mathf.Abs(distancePos.y)) {
				if(distancePos.x > 0){
					direction = new Vector2(1, SimplifiedGridder(distancePos.y / Mathf.Abs(distancePos.x)));
				} else {
					direction = new Vector2(-1, SimplifiedGridder(distancePos.y / Mathf.Abs(distancePos.x)));
				}
			} else {
				if(distancePos.y > 0){
					direction = new Vector2(SimplifiedGridder(distancePos.x / Mathf.Abs(distancePos.y)), 1);
				} else {
					direction = new Vector2(SimplifiedGridder(distancePos.x / Mathf.Abs(distancePos.y)), -1);
				}
			}
			
			// Dead zone of 25 pixels, measured from the steering pointer to this object.
			bool outsideDeadZone = Vector3.Distance (currentPointerPos, transform.position) > 25;
			if (outsideDeadZone) {
				// The knob sits 50 units from the base along the snapped direction, so diagonals
				// reach about 70.
				joystick.transform.position = joystickContainer.transform.position + direction * 50;
			} else {
				joystick.transform.position = joystickContainer.transform.position;
			}

			// Down diagonals are excluded, so down-left or down-right only ducks and does not
			// walk.
			if (direction.x == 1 && outsideDeadZone && direction.y != -1) {
				fighter.Walk(true);
			} else if (direction.x == -1 && outsideDeadZone && direction.y != -1) {
				fighter.Walk(false);
			} else {
				fighter.Stop();
			}
			if (direction.y == 1 && outsideDeadZone) {
				// Any upward direction, diagonals included, stands up and jumps.
				fighter.UnDuck();
				fighter.Jump();
			} else if(direction.y == -1 && outsideDeadZone) {
				fighter.Duck();
			} else {
				fighter.UnDuck();
			}

			lastPointerPos = currentPointerPos;
		} else {
			fighter.UnDuck();
			fighter.Stop();
		}

		if (fighter.stats.curSkill >= fighter.stats.skill) {
			skillButton.SetActive (true);
		} else {
			skillButton.SetActive (false);
		}
	}
	
	
	/// <summary>
	/// Ratios strictly between -0.5 and 0.5 give 0; 0.5 and above give 1; -0.5 and below give -1.
	/// </summary>
	private float SimplifiedGridder(float value){
		if (value >= 0.5) {
			value = 1;
		} else if (value < 0.5 && value > -0.5) {
			value = 0;
		} else {
			value = -1;
		}
		return value;
	}


	public void OnPointerDown(PointerEventData eventData){
		isDown = true;
	}

	public void OnPointerUp(PointerEventData eventData){
		isDown = false;
		// Recenters the knob right away instead of waiting for the next Update.
		joystick.transform.position = joystickContainer.transform.position;
	}
	
	public void HitUp(){
		fighter.HitUp ();
	}
	
	public void HitDown(){
		fighter.HitDown();
	}
	
	public void HitRight(){
		fighter.HitRight ();
	}
	
	public void HitLeft(){
		fighter.HitLeft ();
	}
	
	public void Skill(){
		fighter.Skill ();
	}
}
