/*
 * Stores a block's color while Blocking_Prevention shows the block as transparent, so it can be
 * restored later.
 */
using UnityEngine;

public class Block_Data : MonoBehaviour {

	public Color DefaultColor;

}
