/*
 * Declares SkipMasking, a component with no fields or behaviour.
 */
using UnityEngine;

public class SkipMasking : MonoBehaviour
{
}
