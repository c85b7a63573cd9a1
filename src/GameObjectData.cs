/*
 * Unity component holding one decimal and one string value on its object.
 */
using UnityEngine;

public class GameObjectData : MonoBehaviour {
  public decimal decimalData;
  public string stringData;
}
