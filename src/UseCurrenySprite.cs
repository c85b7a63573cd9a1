/*
 * An empty component that only adds a UISprite to its object through RequireComponent.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UseCurrenySprite : MonoBehaviour {
    
}
