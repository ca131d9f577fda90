/*
 * Moves a character by input axes suffixed with its own tag: horizontal input translates it along
 * x, vertical input hops it to the neighbouring lane on z, and a jump button applies an upward
 * impulse. Lane z positions come from the GameManager, and a change is refused when an
 * Obstacle-layer raycast hits on the way. The _jumping flag plus a short grounded delay acts as a
 * cooldown for jumps and lane changes, and grounded state is mirrored to Soul's
 * CharacterController.
 */
using UnityEngine;

public class HumanPlayer : MonoBehaviour {

	public GameObject _gameManager;
	
	private bool _jumping;
	private float _jumpingTime;
	private bool _pushedChange;
	private int _carril;
	
	public GameObject Soul;
	public float _speed = 5.0f; 
	public float _jumpHeight = 120;
	public float _timeBetweenJumping = 0.1f;
	
	
	void Start () {
		_jumping = false;
		_jumpingTime = 0;
		_pushedChange = false;
	}
	
	void  OnEnable (){}

	void Update () {
		// _pushedChange stays set until the axis returns to zero, so holding the stick changes
		// lane only once.
		if(Input.GetAxisRaw("Vertical"+gameObject.tag) == 0)
		{
			_pushedChange = false;
		}
		
		float changecarril = Input.GetAxisRaw("Vertical"+gameObject.tag);
		
		if(!_jumping && IsGrounded() && !_pushedChange && changecarril != 0)
		{
			Vector3 p = transform.position;
			float zcarril = 0;
			if (changecarril > 0)
			{
				zcarril = _gameManager.GetComponent<GameManager>().GetZCarril(_carril+1);
				if(!Physics.Raycast(transform.position+new Vector3(0.0f, 0.5f, 0.0f),
					                Vector3.forward,
					                System.Math.Abs(zcarril - p.z),
					                1 << LayerMask.NameToLayer("Obstacle")))
				{
					p = new Vector3(p.x, p.y, zcarril);
					_carril++;
					Debug.Log("cambio a carril "+_carril);
				}
			}
			else
			{
				zcarril = _gameManager.GetComponent<GameManager>().GetZCarril(_carril-1);
				if(!Physics.Raycast(transform.position+new Vector3(0.0f, 0.5f, 0.0f),
					                Vector3.back,
					                System.Math.Abs(zcarril - p.z),
					                1 << LayerMask.NameToLayer("Obstacle")))
				{
					p = new Vector3(p.x, p.y, zcarril);
					_carril--;
					Debug.Log("cambio a carril "+_carril);
				}
			}
			transform.position = p;
			// Even a blocked lane attempt sets _jumping, so it still waits out _timeBetweenJumping
			// before the next move.
			_jumping = true;
			_pushedChange = true;
		}
		
		if(_jumping && IsGrounded())
		{
			_jumpingTime += Time.deltaTime;
			// With 0.1 s, the player must spend 0.1 s grounded before another jump or lane change.
			if(_jumpingTime >= _timeBetweenJumping)
			{
				_jumping = false;
				_jumpingTime = 0;
			}
		}
		
		if(IsGrounded())
		{ 
			Soul.GetComponent<CharacterController>().setGrounded(true);
			Soul.GetComponent<CharacterController>().setJumping(false);
		}
		else
		{
			Soul.GetComponent<CharacterController>().setGrounded(false);
		}
		
		if(Input.GetButtonDown("Jump"+gameObject.tag) && !_jumping && IsGrounded())
		{
			Debug.Log("Jump!" + gameObject.name);
			rigidbody.AddForce(Vector3.up * _jumpHeight, ForceMode.Impulse);
			_jumping = true;
			
			Soul.GetComponent<CharacterController>().setJumping(true);
		}
		float hmove = Input.GetAxis("Horizontal"+gameObject.tag);
		if(hmove != 0.0f)
		{
			transform.Translate(_speed * hmove * Time.deltaTime, 0, 0);
		}
	}
	
	bool IsGrounded()
	{
		return Physics.Raycast(transform.position+new Vector3(0.0f, 0.5f, 0.0f),
		                       Vector3.down, 
		                       0.5f);
	}
	
	public void SetCarril(int carril)
	{
		_carril = carril;
	}
	
	public int GetCarril()
	{
		return _carril;
	}
	
	void AddPower(string powerName)
	{
		gameObject.GetComponent<Player>().GainPower(powerName);
	}

}
