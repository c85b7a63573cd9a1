/*
 * MonoBehaviour whose Start and Update callbacks have empty bodies.
 */
using UnityEngine;

public class CrittercismInitBlue : MonoBehaviour {

    void Start()
    {
    }  

    void Update()
    {
    }
}
