/*
 * Clears any particles left in the required ParticleSystem each time the object is enabled, so a
 * reactivated effect starts empty.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ClearParticlesOnDisable : MonoBehaviour
{
	private ParticleSystem particles;

	private void Awake()
	{
		this.particles = base.GetComponent<ParticleSystem>();
	}

	private void OnEnable()
	{
		this.particles.Clear();
	}

	private void Update()
	{
	}
}
