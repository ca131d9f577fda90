using UnityEngine;

/// <summary>
/// The runner's Soul: shows the runner's state through its Animator.
/// </summary>
public class CharacterController : MonoBehaviour {
	
	public void setGrounded(bool grounded)
	{
		GetComponent<Animator>().SetBool("Grounded", grounded);
	}
	
	public void setJumping(bool jumping)
	{
		GetComponent<Animator>().SetBool("Jumping", jumping);
	}
}
