/*
 * Declares an empty MonoBehaviour named timer, with no fields or methods.
 */
using UnityEngine;

public class timer : MonoBehaviour {

}
