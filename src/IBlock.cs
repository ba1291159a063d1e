using UnityEngine;

/// <summary>
/// What BlockMachine, Sun, Flag and the switches need from any block; BlockBase holds the shared
/// state and each block class adds its own size, position and touch handling.
/// </summary>
public interface IBlock {

	int GetBlockWidth();
	void SetBlockWidth(int bWidth);

	Flag GetFlag();
	void SetFlag(Flag f);

	float GetMoveRange();
	void SetMovementRange(float range);

	Vector2 GetPosition();
	GameObject GetRootGO();

	int GetTouchCount();
	void SetTouchCount(int touchCountParam);
	void IncTouchCount();

	Collider2D GetCollider();
	void SetFloorPosition(float fp);

	void SetType(string type);
	string GetBlockType();

	bool GetIsOccurrence();
	void SetIsOccurrence(bool isOcc);

	bool GetTouched();
	void SetTouched(bool isTouched);

	void SetMaxHeight(float y);
	void SetRotationSpeed(float rotateSpeed);

	void Initialize(float width, float height, int blockState);
	void SetPos(float x, float y);
	Vector3 GetSize();
	GameObject GetGameObject();
	Transform GetTransform();

	/// <summary>
	/// Called when the sun hits the block (lower-case t, as every block spells it).
	/// </summary>
	void touchMe(Collision2D coll);

	float GetHeight();
	void AddChildItem(GameObject go);
	void SetScale(Vector2 blockScale);

	/// <summary>
	/// Takes the block out of play; Block gives it back to the pool.
	/// </summary>
	void Remove();
}
