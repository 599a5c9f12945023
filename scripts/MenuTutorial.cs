/*
 * Plays a looping menu tutorial that walks a sprite between the screen sides and demonstrates the
 * control bound to each side. Update runs whichever per-frame method is stored in action; the side
 * handlers clear it and pick a demo from functions by ConstantData.RotateRight, negated on the
 * left. Each demo ends in InvertMove, which hides the sprite and starts the move to the other
 * side. Demos, timers and delegates bind methods by name string, so renaming any of them breaks
 * the loop at run time.
 */
using UnityEngine;
using Boo.Lang;

public class MenuTutorial : MonoBehaviour
{
	public GameObject magne;
	public GameObject tapText;
	public GameObject rocket;
	
	private Animator anim;
	private Animator magneAnim;
	
	private double startTime;
	
	private Hash functions = new Hash();
	
	private int calls;
	
	private TextMesh textTap;
	
	System.Action action;
	
	private SpriteRenderer renderSprite;
	
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
		magneAnim = magne.GetComponent<Animator>();
		textTap = tapText.GetComponent<TextMesh>();
		renderSprite = GetComponent<SpriteRenderer>();
		
		functions = new Hash()
		{
			{ -1, System.Delegate.CreateDelegate(typeof(System.Action),
			                                     this, "_TurboAction") },
			{ 1, System.Delegate.CreateDelegate(typeof(System.Action),
			                                    this, "_RotateAction") }
		};
		
		Invoke("StartTutorial", 1);
	}
	
	public void StartTutorial()
	{
		startTime = Time.time;
		
		// Start delays this by 1 second; RightAction then runs on the next Update.
		action = RightAction;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(action != null)
			action();
	}
	
	public void InvertMove()
	{
		startTime = Time.time;
		
		action = Move;
		// Alpha 0 hides the sprite during the move; ChangeOpacity shows it again after 1.5
		// seconds, half a second before the side action.
		renderSprite.color = new Color(
		    renderSprite.color.r,
		    renderSprite.color.g,
		    renderSprite.color.b,
		    0
		);
	}
	
	public void Move()
	{
		// Runs once from Update, then replaces itself: at or left of x = 0 it heads right,
		// otherwise left.
		if(transform.position.x <= 0)
		{
			action = MoveToRight;
			Invoke("ChangeOpacity", 1.5f);
			Invoke("RightAction", 2);
		}
		else
		{
			action = MoveToLeft;
			Invoke("ChangeOpacity", 1.5f);
			Invoke("LeftAction", 2);
		}
	}
	
	public void ChangeOpacity()
	{
		if(renderSprite.color.a == 1)
			renderSprite.color = new Color(
			    renderSprite.color.r,
			    renderSprite.color.g,
			    renderSprite.color.b,
			    0
			);
		else
			renderSprite.color = new Color(
			    renderSprite.color.r,
			    renderSprite.color.g,
			    renderSprite.color.b,
			    1
			);
	}
	
	public void MoveToLeft()
	{
		// Restarts the interpolation from the current x each frame, giving an eased approach; t
		// rises 0.25 per second.
		double time = (Time.time - startTime) / 4.0;
		
		float xPos = Mathf.SmoothStep(transform.position.x, -4.2f, (float)time);
		
		transform.position = new Vector3(xPos, transform.position.y, transform.position.z);
	}
	
	public void MoveToRight()
	{
		double time = (Time.time - startTime) / 4.0;
		
		float xPos = Mathf.SmoothStep(transform.position.x, 4.7f, (float)time);
		
		transform.position = new Vector3(xPos, transform.position.y, transform.position.z);
	}
	
	public void Tap()
	{
		anim.SetBool("Tap", true);
		tapText.SetActive(true);
		
		Invoke("Untap", 0.2f);
	}
	
	public void Untap()
	{
		anim.SetBool("Tap", false);
		tapText.SetActive(false);
	}
	
	public void LeftAction()
	{
		renderSprite.color = new Color(
		    renderSprite.color.r,
		    renderSprite.color.g,
		    renderSprite.color.b,
		    1
		);
		
		action = null;
		
		textTap.text = "Left Side";
		
		System.Action demo = (System.Action)functions[ConstantData.RotateRight * -1];
		demo();
	}
	
	public void _TurboAction()
	{
		Tap();
		
		rocket.SetActive(true);
		magneAnim.SetBool("Turbo", true);
		
		Invoke("_ShutdownTurbo", 2);
	}
	
	public void _ShutdownTurbo()
	{
		rocket.SetActive(false);
		magneAnim.SetBool("Turbo", false);
		
		Invoke("InvertMove", 1);
	}
	
	public void RightAction()
	{
		renderSprite.color = new Color(
		    renderSprite.color.r,
		    renderSprite.color.g,
		    renderSprite.color.b,
		    1
		);
		
		action = null;
		
		textTap.text = "Right Side";
		
		System.Action demo = (System.Action)functions[ConstantData.RotateRight];
		demo();
	}
	
	public void _RotateAction()
	{
		// Two taps a second apart toggle LookingDown, then the third call ends the demo and resets
		// the count.
		if(calls == 2)
		{
			InvertMove();
			
			calls = 0;
		}
		else
		{
			Tap();
			magneAnim.SetBool("LookingDown", !magneAnim.GetBool("LookingDown"));
			
			calls++;
			
			Invoke("_RotateAction", 1);
		}
	}
}
