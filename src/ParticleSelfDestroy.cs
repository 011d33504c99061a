/*
 * Destroys its GameObject after the ParticleSystem has been seen playing and then stops; the
 * component lookup is retried each frame until found.
 */
using UnityEngine;

public class ParticleSelfDestroy : MonoBehaviour
{	
	private ParticleSystem particle;
	private bool isplay;

	void Start()
	{
		isplay = false;
		particle = GetComponent<ParticleSystem>();
	}

	void Update()
	{	
		if(particle)
		{
			if(particle.isPlaying)
				isplay = true;

			if(particle.isPlaying == false && isplay)          
				Destroy(gameObject);
		}
		else
			particle = GetComponent<ParticleSystem>();
	}


}
