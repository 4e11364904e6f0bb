using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stage's blocks on a grid of 1-unit cells (NORTH is +z, EAST is +x), found in the loaded scene by
/// their tags. A block fills its cell; the hero stands in the cell above a block. The goal is the cell
/// of the tree seedling, and a sunrose holds one sunsphere in its cell.
/// </summary>
public class Stage
{
	private static readonly string[] BLOCK_TAG = { TagList.METAL_BLOCK, TagList.WOOD_BLOCK, TagList.GARLIC_BLOCK };

	private Dictionary<string, Transform> block;
	private Dictionary<string, GameObject> sunrose;
	private Transform goalTransform;

	public void CreateStage() {
		block = new Dictionary<string, Transform>();
		foreach (string tag in BLOCK_TAG) {
			foreach (GameObject blockObject in GameObject.FindGameObjectsWithTag(tag)) {
				block[Key(blockObject.transform.localPosition)] = blockObject.transform;
			}
		}

		sunrose = new Dictionary<string, GameObject>();
		foreach (GameObject sunroseObject in GameObject.FindGameObjectsWithTag(TagList.SUNROSE)) {
			sunrose[Key(sunroseObject.transform.localPosition)] = sunroseObject;
		}

		GameObject goal = GameObject.FindGameObjectWithTag(TagList.ALMIGHTREE_SEEDLING);
		goalTransform = goal != null ? goal.transform : null;
	}

	/// <summary>
	/// The hero may take one step that way unless a wall stands there: a block with another on top.
	/// A single block is climbed, a cell one lower is dropped to, and a step over no block at all is
	/// allowed too: the hero falls.
	/// </summary>
	public bool IsValidMove(Vector3 position, Direction direction) {
		Vector3 cell = GetCell(position) + GetDirectionVector(direction);
		if (IsBlock(cell)) {
			return !IsBlock(cell + Vector3.up);
		}
		return true;
	}

	/// <summary>
	/// The cell where a valid step that way ends: one up onto a block, one down onto a lower block, or
	/// level (which may be over no block).
	/// </summary>
	public Vector3 GetMovePosition(Vector3 position, Direction direction) {
		Vector3 cell = GetCell(position) + GetDirectionVector(direction);
		if (IsBlock(cell)) {
			return cell + Vector3.up;
		}
		if (!IsBlock(cell + Vector3.down) && IsBlock(cell + Vector3.down * 2f)) {
			return cell + Vector3.down;
		}
		return cell;
	}

	public bool IsGround(Vector3 position) {
		return IsBlock(GetCell(position) + Vector3.down);
	}

	public bool IsGoal(Vector3 position) {
		return goalTransform != null && Key(position) == Key(goalTransform.localPosition);
	}

	/// <summary>
	/// True once for a cell with a sunrose: its sunsphere is taken and it hides.
	/// </summary>
	public bool TakeSunsphere(Vector3 position) {
		GameObject sunroseObject;
		if (!sunrose.TryGetValue(Key(position), out sunroseObject) || !sunroseObject.activeSelf) {
			return false;
		}
		sunroseObject.SetActive(false);
		return true;
	}

	/// <summary>
	/// The cell in front holds a block that can be plantsported: a wood block.
	/// </summary>
	public bool IsValidPlantsportationTarget(Vector3 position, Direction direction) {
		Transform blockTransform;
		return block.TryGetValue(Key(GetCell(position) + GetDirectionVector(direction)), out blockTransform) && blockTransform.CompareTag(TagList.WOOD_BLOCK);
	}

	/// <summary>
	/// The cell in front is free for a block to arrive: no block there, and not the goal.
	/// </summary>
	public bool IsValidPlantsportationSource(Vector3 position, Direction direction) {
		Vector3 cell = GetCell(position) + GetDirectionVector(direction);
		return !IsBlock(cell) && !IsGoal(cell);
	}

	/// <summary>
	/// Moves the block of one cell to another; nothing when that block has fallen.
	/// </summary>
	public void MovePlantsportationBlock(Vector3 fromPosition, Vector3 toPosition) {
		Transform blockTransform;
		if (!block.TryGetValue(Key(fromPosition), out blockTransform)) {
			return;
		}
		block.Remove(Key(fromPosition));
		blockTransform.localPosition = GetCell(toPosition);
		block[Key(toPosition)] = blockTransform;
	}

	/// <summary>
	/// How far along the stage a position lies, toward the stage's up direction.
	/// </summary>
	public float GetProgress(Vector3 position) {
		return StageSetting.Instance.stageUpDirection[PlayerState.Instance.indexStage] == Direction.EAST ? position.x : position.z;
	}

	/// <summary>
	/// Takes the blocks whose progress lies from fromProgress up to toProgress off the grid, and
	/// returns them to fall.
	/// </summary>
	public List<Transform> RemoveBlocks(float fromProgress, float toProgress) {
		List<Transform> removed = new List<Transform>();
		foreach (KeyValuePair<string, Transform> pair in new List<KeyValuePair<string, Transform>>(block)) {
			float progress = GetProgress(pair.Value.localPosition);
			if (progress >= fromProgress && progress < toProgress) {
				removed.Add(pair.Value);
				block.Remove(pair.Key);
			}
		}
		return removed;
	}

	private static Vector3 GetDirectionVector(Direction direction) {
		switch (direction) {
			case Direction.NORTH:
				return Vector3.forward;
			case Direction.EAST:
				return Vector3.right;
			case Direction.SOUTH:
				return Vector3.back;
			case Direction.WEST:
				return Vector3.left;
		}
		return Vector3.zero;
	}

	private bool IsBlock(Vector3 cell) {
		Transform blockTransform;
		return block.TryGetValue(Key(cell), out blockTransform) && blockTransform != null;
	}

	private static Vector3 GetCell(Vector3 position) {
		return new Vector3(Mathf.RoundToInt(position.x), Mathf.RoundToInt(position.y), Mathf.RoundToInt(position.z));
	}

	private static string Key(Vector3 position) {
		return Mathf.RoundToInt(position.x) + "," + Mathf.RoundToInt(position.y) + "," + Mathf.RoundToInt(position.z);
	}
}
