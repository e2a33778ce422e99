/*
 * Turns touch or gamepad input into joystickAxis, with each component from -1 to 1. With
 * overclockCircling on, it also detects a circling motion that fires the player's area attack.
 * Start places the knob near the bottom-left or bottom-right of the screen. On each frame, Update
 * finds a touch near the center or reads the gamepad axes, then moves the knob. Each direction
 * octant the stick passes through stays live for circleTime seconds. Reaching a live octant while
 * all eight are live completes a circle. That triggers the attack, clears the octants and starts a
 * five-second cooldown, during which the markers are hidden and no octants register.
 */
using UnityEngine;

public class CustomThumbstick : MonoBehaviour {

	public bool beingDragged;

	public Vector3 center;
	public float radius = 2;
	public Vector2 joystickAxis;

	public Camera guiCam;

	private int touchNum;

	private int circleState;

	public GameObject thumbstickBackground;

	public GameObject octMarkerParent;
	private float circleTime = 0.666f;

	private float[] circleOcts;
	int currentCircleOct;
	int lastCircleOct;
	
	/// <summary>
	/// Starting the timer at the cooldown length makes the first circle available at once.
	/// </summary>
	float cooldownTimer = 5f;
	float cooldownLength = 5f;

	public bool overclockCircling;

	private bool AOEing;

	public enum joystickSide {LEFT, RIGHT};

	public joystickSide side;

	public bool useController = true;
	public GameObject playerObject;

	// Use this for initialization
	void Start () 
	{		
		if(side == joystickSide.LEFT)
		{
			// The X position is radius * Screen.height / 6 pixels in from the screen edge. For
			// example, radius 2 on a 1080-pixel-high screen gives 360 pixels. The knob sits 2.5
			// units below the GUI camera and 1 unit in front of it.
			transform.position = new Vector3(guiCam.ScreenToWorldPoint(new Vector3(radius * Screen.height / 6, 0, 0)).x, guiCam.transform.position.y - 2.5f, guiCam.transform.position.z + 1);
			thumbstickBackground.transform.position = transform.position + Vector3.forward;
		}
		else
		{
			transform.position = new Vector3(guiCam.ScreenToWorldPoint(new Vector3(Screen.width - radius * Screen.height / 6, 0, 0)).x, guiCam.transform.position.y - 2.5f, guiCam.transform.position.z + 1);
			thumbstickBackground.transform.position = transform.position + Vector3.forward;
		}
		
		center = transform.position;
		
		circleOcts = new float[8];
	
		if(useController)
		{
			if(octMarkerParent != null)
			{
				octMarkerParent.SetActive(false);
			}
			
			thumbstickBackground.renderer.enabled = false;
			renderer.enabled = false;
		}
		
	}

	public void ActivateCircleOct(int octIndex)
	{
		// The check runs before the octant is refreshed. A circle therefore completes only when
		// all eight octants are live and the stick comes back to one that is still live, which
		// means a full lap within circleTime.
		if(circleOcts[octIndex] > 0 &&  AllCircleOctsFilled() == true)
		{
			CompleteCircle();
		}
		circleOcts[octIndex] = circleTime;
	}

	public bool AllCircleOctsFilled()
	{
		for(int i = 0; i < 8; i++)
		{
			if(circleOcts[i] <= 0)
			{
				return false;
			}
		}
		return true;
	}

	public void ResetCircleOcts()
	{
		for(int i = 0; i < 8; i++)
		{
			circleOcts[i] = 0;
		}
	}

	public void CountDownCircleOcts()
	{
		for(int i = 0; i < 8; i++)
		{
			if(circleOcts[i] > 0)
			{
				// Values can drop slightly below zero, which still counts as empty.
				circleOcts[i] -= Time.deltaTime;
			}
		}
	}

	public void CompleteCircle()
	{
		Globals.dickBox.player.GetComponent<Player>().ActivateAOEAttack();
		
		ResetCircleOcts();
		
		cooldownTimer = 0;

		if(overclockCircling)
		{
			AOEing = true;
			// For 1.5 seconds after a circle, Update lights all markers red.
			Invoke("DisableAOEing", 1.5f);
		}
	}

	public void OctMarkers()
	{		
		for(int i = 0; i < 8; i++)
		{
			// During the cooldown, every marker is fully transparent, whatever its octant state.
			if(cooldownTimer < cooldownLength)
			{
				octMarkerParent.transform.GetChild(i).renderer.material.color = new Color(0,0,0,0);
				octMarkerParent.transform.GetChild(i).renderer.material.SetColor("_Emission", Color.black);
			}
			else if(circleOcts[i] > 0)
			{
				octMarkerParent.transform.GetChild(i).renderer.material.color = Color.red;
				octMarkerParent.transform.GetChild(i).renderer.material.SetColor("_Emission", Color.red);
			}
			else
			{
				octMarkerParent.transform.GetChild(i).renderer.material.color = new Color(0,0,0,.5f);
				octMarkerParent.transform.GetChild(i).renderer.material.SetColor("_Emission", Color.black);
			}
		}
	}

	public void ResetOctMarkers()
	{		
		for(int i = 0; i < 8; i++)
		{
			if(cooldownTimer < cooldownLength)
			{
				octMarkerParent.transform.GetChild(i).renderer.material.color = new Color(0,0,0,0);
				octMarkerParent.transform.GetChild(i).renderer.material.SetColor("_Emission", Color.black);
			}
			else
			{
				octMarkerParent.transform.GetChild(i).renderer.material.color = new Color(0,0,0,.5f);
				octMarkerParent.transform.GetChild(i).renderer.material.SetColor("_Emission", Color.black);
			}
		}
	}
	
	public void EnableOctMarkers()
	{		
		for(int i = 0; i < 8; i++)
		{
			if(cooldownTimer < cooldownLength)
			{
				octMarkerParent.transform.GetChild(i).renderer.material.color = new Color(0,0,0,0);
				octMarkerParent.transform.GetChild(i).renderer.material.SetColor("_Emission", Color.black);
			}
			else
			{
				octMarkerParent.transform.GetChild(i).renderer.material.color = new Color(1,0,0);
				octMarkerParent.transform.GetChild(i).renderer.material.SetColor("_Emission", Color.red);
			}
		}
	}

	private void DisableAOEing()
	{
		AOEing = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(cooldownTimer < cooldownLength)
		{
			cooldownTimer += Time.deltaTime;
		}
		
		// This flag is recomputed each frame. A touch counts if it lies within Screen.height /
		// 2.75 pixels of the center, about 393 pixels on a 1080-pixel screen. If several touches
		// qualify, the last one sets touchNum.
		beingDragged = false;
	
		for (int j = 0; j < Input.touchCount; j++)
		{
			if(Vector2.Distance(Input.GetTouch(j).position, guiCam.WorldToScreenPoint(center)) < Screen.height / 2.75f)
			{
				beingDragged = true;
				touchNum = j;
			}
		}

		Vector2 InputAxis = new Vector2();
		if(useController)
		{
			if(side == joystickSide.LEFT)
			{
				InputAxis = new Vector2(Input.GetAxis("JoystickLeftX"), -Input.GetAxis("JoystickLeftY"));
			}
			else
			{
				// The right stick takes its Y axis for x and its negated X axis for y.
				InputAxis = new Vector2(Input.GetAxis("JoystickRightY"), -Input.GetAxis("JoystickRightX"));
			}
			
			if(InputAxis.magnitude > 0)
			{
				beingDragged = true;
			}
		}
		
		
		if(beingDragged)
		{
			Vector3 desiredPos = new Vector3();
			{
				if(useController == false)
				{
					desiredPos = guiCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(touchNum).position.x, Input.GetTouch(touchNum).position.y, 1));
				}

			}
			
			if(Vector3.Distance(desiredPos, center) > radius)
			{
				// Keeps the knob on or inside the circle of the given radius around the center.
				desiredPos = center + (desiredPos - center).normalized * radius;
			}
			
			
			if(useController == false)
			{
				// Dividing by radius scales the clamped offset so each axis runs from -1 to 1.
				joystickAxis.x = (desiredPos.x - center.x) / radius;
				joystickAxis.y = (desiredPos.y - center.y) / radius;
			}
			else
			{
				joystickAxis = InputAxis;
			}
			
			if(overclockCircling)
			{
				CountDownCircleOcts();
				if((Vector3.Distance(desiredPos, center) > radius / 2 && useController == false) || (InputAxis.magnitude > .5f && useController))
				{
					if(cooldownTimer >= cooldownLength)
					{
						// Atan2 gives -π to π, and adding π shifts this to 0 to 2π. Dividing by
						// 0.785 splits that range into eight slices, because 2π / 0.785 is just
						// over 8, and % 8 folds the thin top sliver into slice 0. For example,
						// axis (1, 0) gives (0 + 3.1416) / 0.785, which is 4.
						ActivateCircleOct((int)((Mathf.Atan2(joystickAxis.y, joystickAxis.x) + Mathf.PI) / (0.785f)) % 8);
					}
				}
				OctMarkers();
			}
			
						
			// The knob eases toward the target at a rate of 32 × deltaTime while held, and back to
			// the center at half that rate when released.
			transform.position = Vector3.Lerp(transform.position, desiredPos, Time.deltaTime * 32);			
		}
		else
		{
			// Letting go clears all octant progress, so a circle must be drawn in one continuous
			// drag.
			if(overclockCircling)
			{
				ResetOctMarkers();
				ResetCircleOcts();
			}
			
			joystickAxis = Vector2.zero;
			transform.position = Vector3.Lerp(transform.position, center, Time.deltaTime * 16);
		}
		
		if(overclockCircling && AOEing)
		{
			EnableOctMarkers();
		}
	}
}
