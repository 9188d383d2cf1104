/*
 * Keeps every particle system under an EffectSettings object in step with its IsVisible flag. On
 * the frame that flag turns on, it plays them and enables emission; on the frame it turns off, it
 * stops them and disables emission.
 */
using UnityEngine;

public class FadeInOutParticles : MonoBehaviour {
	EffectSettings effectSettings;
	ParticleSystem [] particles;

	bool oldVisibleStat;

	ParticleSystem.EmissionModule em;
 
	/// <summary>
	/// Searches the parent's whole subtree, then moves up one level at a time until a match is
	/// found or the root is passed.
	/// </summary>
	void GetEffectSettingsComponent(Transform tr){
		Transform pr = tr.parent;
		if(pr != null){
			effectSettings = pr.GetComponentInChildren<EffectSettings>();
			if(effectSettings == null)
				GetEffectSettingsComponent (pr.transform);
		}
	}

	void Start () {
		
		GetEffectSettingsComponent (transform);
		particles = effectSettings.GetComponentsInChildren<ParticleSystem> ();
		oldVisibleStat = effectSettings.IsVisible;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (effectSettings.IsVisible != oldVisibleStat) {
			if (effectSettings.IsVisible) {
            	foreach (ParticleSystem P in particles) {
                	if (effectSettings.IsVisible) {
                    	P.Play ();              
                    	em = P.emission;
						em.enabled = true;					
                	}            
			}}
			
			else {
				foreach (ParticleSystem P in particles) {
					if (!effectSettings.IsVisible) {
						P.Stop ();					
						em = P.emission;
						em.enabled = false;						
					}
				}
			}
		}
		// Saving the flag each frame means only a change in it restarts or stops the particles.
		oldVisibleStat = effectSettings.IsVisible;
	}
}
