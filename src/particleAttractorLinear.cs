using UnityEngine;

[RequireComponent (typeof (ParticleSystem))]
public class particleAttractorLinear : MonoBehaviour {
	ParticleSystem ps;
	public Transform target;
	public float speed = 5; // option for the user to customize the attraction speed
	ParticleSystem.Particle[] m_Particles;
	int numParticlesAlive;
	// Use this for initialization
	void Start () {
		ps = GetComponent<ParticleSystem>();
		if( !GetComponent<Transform>())
			GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		// The buffer is reallocated each frame at the max particle count, so it follows changes to
		// that limit.
		m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
		numParticlesAlive = ps.GetParticles(m_Particles);

		// Step is used as a lerp fraction, not a distance: with speed 5 at 60 fps each particle
		// moves about 8% of the remaining gap, and it overshoots once speed times deltaTime goes
		// past 1.
		float step =  speed * Time.deltaTime; // calculate distance to move
		for(int i = 0; i < numParticlesAlive; i++)
		{
			m_Particles[i].position = Vector3.LerpUnclamped(m_Particles[i].position, target.position, step);
		}
		ps.SetParticles(m_Particles, numParticlesAlive);

		
	}
}
