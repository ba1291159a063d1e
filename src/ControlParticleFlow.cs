/*
 * Steers the particles of the attached system toward the "CircleSun" object each frame, after the
 * other updates have run.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlParticleFlow : MonoBehaviour {
    private ParticleSystem m_System;
    private ParticleSystem.Particle[] m_Particles;
    private GameObject sun;
    private Bird birdLogic;
    private Sun sunLogic;

    public float speed = 15f;
    public float SizeVar = 15f;
    

    // Use this for initialization
    void Start () {
        m_System = GetComponent<ParticleSystem>();
        // The buffer is sized once, at Start, to the system's maximum particle count.
        m_Particles = new ParticleSystem.Particle[m_System.maxParticles];
        sun = GameObject.Find("CircleSun");
        birdLogic = GameObject.Find("Bird").GetComponent<Bird>();
        sunLogic = sun.GetComponent<Sun>();
    }
	
    void LateUpdate()
    {
        int count = m_System.GetParticles(m_Particles);

        // Skips the work only when the bird's flag is off and no particles are alive; a flag that
        // is on with zero particles still writes back an empty set.
        if (!birdLogic.controlPsOn && count == 0)
            return;
        
        for (int i = 0; i < count; i++)
        {
            // Points from the emitter, not from the particle, to the sun, so every particle gets
            // the same rotation.
            Vector2 direction = (sun.transform.position - transform.position).normalized;

            float angle = Helpers.GetAngle(direction, Vector2.right);
            m_Particles[i].rotation = angle + 90;

            var to = sun.transform.position - m_Particles[i].position;
           
            if (to.magnitude < 0.3f)
            {
                // Particles within 0.3 units of the sun lose 5% of their remaining lifetime each
                // frame, so they fade out near it.
                m_Particles[i].lifetime = m_Particles[i].lifetime * 0.95f; 
            }
            else
            {
            }

            to.z = transform.position.z;

            if (!sunLogic.controlled)
            {
                // While the sun is not controlled, velocity decays by 5% per frame instead of
                // steering.
                m_Particles[i].velocity = m_Particles[i].velocity * 0.95f;
            }
            else
            {
                // The speed grows with distance; with speed 15 and the sun 2 units away, the
                // particle moves at 17 toward it.
                m_Particles[i].velocity = to.normalized * (speed + to.magnitude);
            }
        }

        m_System.SetParticles(m_Particles, count);
    }
}
