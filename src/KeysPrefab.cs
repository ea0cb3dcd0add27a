/*
 * Empty marker component; GameManager finds and destroys key instances by this type.
 */
using UnityEngine;

public class KeysPrefab : MonoBehaviour {

}
