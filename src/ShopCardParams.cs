/*
 * Declares an empty component with no fields or methods.
 */
using UnityEngine;

public class ShopCardParams : MonoBehaviour {}
