/*
 * A block whose Main child holds the collider, animator and scale, and whose ExplosionParticles
 * child bursts when CatchBack is called. BackTouch calls CatchBack from its trigger right after
 * telling the Sun to go back. Every other method reads fields that Awake fills, so Awake must run
 * first.
 */
using UnityEngine;

public class Back : BlockBase, IBlock 
{
	public int interval=3;
	
	private Animator animator;
	private GameObject goMain, Explosion;
	private ParticleSystem ExplosionParticlesPS;
	
	private Vector2 direction;

	/// <summary>
	/// Empty override: calls to LoadComponents on this class do nothing, including the one in
	/// Initialize, so the base version runs only from Awake.
	/// </summary>
	public override void LoadComponents() {
	}

	void Awake()
	{
		goMain = transform.Find("Main").gameObject;
		base.LoadComponents();
		SetBasics ();
		selfColl = goMain.GetComponent<Collider2D>();
		Explosion = transform.Find("ExplosionParticles").gameObject;
		ExplosionParticlesPS = Explosion.GetComponent<ParticleSystem>();
		
		animator = goMain.GetComponent<Animator>();
		// CullCompletely stops the Main animator entirely while its renderers are off screen.
		animator.cullingMode = AnimatorCullingMode.CullCompletely;
	}
	public void Initialize (float width, float height, int blockState)
	{
		LoadComponents();
	}
	/// <summary>
	/// The scale argument is not read; Main is set to 150 on both x and y.
	/// </summary>
	public override void SetScale(Vector2 scale)
	{
		int sizePercent = 150;
		goMain.transform.localScale = new Vector2(sizePercent, sizePercent);
	}
	// Use this for initialization
	void Start () {
		Explosion = transform.Find("ExplosionParticles").gameObject;
		ExplosionParticlesPS = Explosion.GetComponent<ParticleSystem>();
	
	}

	public void CatchBack()
	{
		// Emit releases 10 particles at once, and Play then starts the system's own emission.
		ExplosionParticlesPS.Emit(10);
		ExplosionParticlesPS.Play();
	}

	public Vector3 GetSize()
	{
		return selfColl.bounds.size;
	}

	/// <summary>
	/// Returns Main's transform, while GetGameObject returns the root object, so these two calls
	/// give different objects.
	/// </summary>
	public Transform GetTransform()
	{
		return goMain.transform; 
	}

	public GameObject GetGameObject()
	{
		return this.gameObject;
	}

	public void SetPos(float x, float y)
	{
		// The root is placed 3 units above the requested y, so SetPos(2, 1) puts it at (2, 4).
		transform.position = new Vector2(x, y+3f);
	}

	public void touchMe(Collision2D coll)
	{
		// Counts the touch in the BlockBase counter and plays a random sound through the game
		// controller's sound manager.
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
	}

	#region IBlock implementation
	/// <summary>
	/// Each explicit IBlock member forwards to the BlockBase method of the same name.
	/// </summary>
	int IBlock.GetBlockWidth ()
	{
		return base.GetBlockWidth ();
	}

	Flag IBlock.GetFlag ()
	{
		return base.GetFlag ();
	}

	float IBlock.GetMoveRange ()
	{
		return base.GetMoveRange ();
	}

	Vector2 IBlock.GetPosition ()
	{
		return base.GetPosition ();
	}

	GameObject IBlock.GetRootGO ()
	{
		return base.GetRootGO ();
	}

	int IBlock.GetTouchCount ()
	{
		return base.GetTouchCount ();
	}

	void IBlock.SetTouchCount (int touchCountParam)
	{
		base.SetTouchCount (touchCountParam);
	}

	Collider2D IBlock.GetCollider ()
	{
		return base.GetCollider ();
	}

	void IBlock.SetFloorPosition (float fp)
	{
		base.SetFloorPosition (fp);
	}

	void IBlock.SetFlag (Flag f)
	{
		base.SetFlag (f);
	}

	void IBlock.SetType (string type)
	{
		base.SetType (type);
	}

	string IBlock.GetBlockType ()
	{
		return base.GetBlockType ();
	}

	bool IBlock.GetIsOccurrence ()
	{
		return base.GetIsOccurrence ();
	}

	bool IBlock.GetTouched ()
	{
		return base.GetTouched ();
	}

	void IBlock.SetTouched (bool isTouched)
	{
		base.SetTouched (isTouched);
	}

	void IBlock.SetIsOccurrence (bool isOcc)
	{
		base.SetIsOccurrence (isOcc);
	}

	void IBlock.SetMaxHeight (float y)
	{
		base.SetMaxHeight (y);
	}

	void IBlock.SetBlockWidth (int bWidth)
	{
		base.SetBlockWidth (bWidth);
	}

	void IBlock.SetMovementRange (float range)
	{
		base.SetMovementRange (range);
	}

	void IBlock.SetRotationSpeed (float rotateSpeed)
	{
		base.SetRotationSpeed (rotateSpeed);
	}

	void IBlock.IncTouchCount ()
	{
		base.IncTouchCount ();
	}

	#endregion
}
