using UnityEngine;

public class Block_Data : MonoBehaviour {

}
