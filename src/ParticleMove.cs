/*
 * Pulls every live particle of the attached system toward target. After Delay, each tick zeroes a
 * particle's velocity and moves it MoveRate of its remaining distance, so with 0.25 a gap of 8
 * shrinks to 6, then 4.5. The loop never ends on its own and restarts with each OnEnable.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleMove : MonoBehaviour
{
    [SerializeField]
    private Transform target;

    [SerializeField, Range(0, 1)]
    private float MoveRate;

    [SerializeField]
    private float Delay;

    [SerializeField]
	private float RunInterval = 0.016f;

    private WaitForSeconds WaitInterval;

    private ParticleSystem MyParticleSystem;

    private ParticleSystem.Particle[] m_Particles;
    
    void Awake()
    {
        // A non-positive interval falls back to the frame time at Awake.
        if(RunInterval <= 0)
        {
            RunInterval = Time.deltaTime;
        }

        WaitInterval = new WaitForSeconds(RunInterval);
        MyParticleSystem = GetComponent<ParticleSystem>();
    }

    void OnEnable()
    {
        StartCoroutine(BaseRoutine());
    }
    
    IEnumerator BaseRoutine()
    {
        yield return new WaitForSeconds(Delay);

        for (; ; )
        {
            // Reallocated each tick so the buffer matches the current maxParticles.
            m_Particles = new ParticleSystem.Particle[MyParticleSystem.main.maxParticles];
            int numParticlesAlive = MyParticleSystem.GetParticles(m_Particles);

            for (int i = 0; i < numParticlesAlive; i++)
            {
                m_Particles[i].velocity = Vector3.zero;
                m_Particles[i].position += (target.position - m_Particles[i].position) * MoveRate;
            }

            MyParticleSystem.SetParticles(m_Particles, numParticlesAlive);

            yield return WaitInterval;
        }
    }
}
