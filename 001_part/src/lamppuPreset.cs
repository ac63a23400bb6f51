/*
 * Sets the scene light's look at start. In Pakocalypse mode it uses a fixed orange color and
 * higher intensity. Otherwise it picks one of five preset colors, and the last two turn on rain,
 * spawn the ambient object and start random lightning checks. Thunder, called repeatedly, sets
 * thunderTimer; Update shows a white flash while the timer runs, then restores usedColor and
 * usedIntensity. PlayerPrefs keys decide whether the component stays at all.
 */
using System;
using System.Globalization;

[Serializable]
public class lamppuPreset : UnityEngine.MonoBehaviour
{
	public UnityEngine.Color[] color;
	
	private UnityEngine.Color pakocalypseColor;
	
	private float pakocalypseIntensity;
	
	public float minTime;
	
	public float lightningDuration;
	
	public float lightningIntensity;
	
	private float defaultIntensity;
	
	public float threshold;
	
	public UnityEngine.Light myLight;
	
	public bool booli;
	
	private float thunderTimer;
	
	public UnityEngine.Color usedColor;
	
	public float usedIntensity;
	
	public UnityEngine.GameObject rain;
	
	public UnityEngine.GameObject ambient;
	
	public bool thunder;
	
	public int sade;
	
	public lamppuPreset()
	{
		pakocalypseColor = new UnityEngine.Color(0.867f, 0.302f, 0.176f, 1f);
		pakocalypseIntensity = 2.9f;
		minTime = 0.5f;
		lightningDuration = 0.2f;
		lightningIntensity = 2.2f;
		defaultIntensity = 2.24f;
		threshold = 0.7f;
		thunder = true;
		sade = 3;
	}
	
	public virtual void Awake()
	{
		// The component removes itself when weather changes are off or third-person mode is set,
		// unless Pakocalypse is on.
		if (UnityEngine.PlayerPrefs.GetInt("WeatherChanges") < 1 || UnityEngine.PlayerPrefs.HasKey("ThirdPersonMode"))
			if (UnityEngine.PlayerPrefs.GetInt("Pakocalypse") < 1)
				UnityEngine.Object.Destroy(this);
	}
	
	public virtual UnityEngine.Color HexToColor( string hex )
	{
		// Reads the first six characters as two hex digits per channel, and a shorter string makes
		// Substring throw.
		byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
		// Color32 converts implicitly to Color, with each byte scaled into 0..1.
		return (new UnityEngine.Color32(r, g, b, 255));
	}
	
	public virtual void Start()
	{
		color = new UnityEngine.Color[5];
		color[0] = new UnityEngine.Color(1f, 0.963f, 0.841f, 1f);
		color[1] = new UnityEngine.Color(1f, 0.973f, 0.841f, 1f);
		color[2] = new UnityEngine.Color(0.978f, 0.68f, 0.44f, 1f);
		color[3] = new UnityEngine.Color(0.106f, 0.79f, 0.98f, 1f);
		color[4] = new UnityEngine.Color(0.2f, 0.6f, 1f, 1f);
		if (UnityEngine.PlayerPrefs.GetInt("Pakocalypse") > 0)
		{
			this.Pakocalypse();
		}
		else
		{
			if (UnityEngine.PlayerPrefs.HasKey("ThirdPersonMode"))
				return;
			if (this.rain != null)
				this.rain.SetActive(false);
			if (!this.myLight)
				this.myLight = GetComponent<UnityEngine.Light>();
			// The int Range picks an index from 0 up to below 5, that is 0..4.
			// Picks at or above sade (3) give the rain presets, indices 3 and 4.
			int picked = UnityEngine.Random.Range(0, this.color.Length);
			this.myLight.color = this.color[picked];
			this.usedColor = this.myLight.color;
			// The light is raised to at least defaultIntensity but never lowered.
			if (this.myLight.intensity < defaultIntensity)
				this.myLight.intensity = defaultIntensity;
			this.usedIntensity = this.myLight.intensity;
			if (picked >= sade)
			{
				if (this.thunder)
					UnityEngine.Object.Instantiate(this.ambient);
				if (this.rain != null)
					this.rain.SetActive(true);
				if (this.thunder)
					this.InvokeRepeating("Thunder", 2f, minTime);
			}
		}
	}
	
	public virtual void Pakocalypse()
	{
		// On this path myLight is set only if assigned beforehand, since the lookup in Start runs
		// in the other branch; without it, nothing changes.
		if (this.myLight != null)
		{
			this.myLight.color = this.pakocalypseColor;
			this.usedColor = this.myLight.color;
			// usedIntensity keeps the light's intensity from before the Pakocalypse value is
			// applied.
			this.usedIntensity = this.myLight.intensity;
			this.myLight.intensity = this.pakocalypseIntensity;
		}
	}
	
	public virtual void Update()
	{
		if (UnityEngine.PlayerPrefs.HasKey("ThirdPersonMode") || UnityEngine.PlayerPrefs.GetInt("Pakocalypse") > 0)
			return;
		if (!this.thunder)
			return;
		// The flash holds for as many frames as it takes thunderTimer to run down, about 0.2
		// seconds with the default lightningDuration.
		if (thunderTimer > 0)
		{
			booli = true;
			this.myLight.color = UnityEngine.Color.white;
			this.myLight.intensity = this.lightningIntensity;
			thunderTimer -= UnityEngine.Time.deltaTime;
		}
		else
		{
			booli = false;
			this.myLight.color = this.usedColor;
			this.myLight.intensity = this.usedIntensity;
		}
	}
	
	public virtual void Thunder()
	{
		if (UnityEngine.PlayerPrefs.HasKey("ThirdPersonMode"))
			return;
		// No new flash can start while thunderTimer is still positive.
		if (!(this.thunderTimer <= 0))
			return;
		// Random.value lies in 0..1, so with threshold 0.7 about 30% of checks produce a flash and
		// a sound.
		if (UnityEngine.Random.value >= threshold)
		{
			thunderTimer = lightningDuration;
			if (GetComponent<UnityEngine.AudioSource>()) GetComponent<UnityEngine.AudioSource>().Play();
		}
	}
	
	public virtual void Main()
	{
	}
}
