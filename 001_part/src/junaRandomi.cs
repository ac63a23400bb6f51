/*
 * Builds a train of randomly chosen wagon prefabs behind the locomotive transform veturi when the
 * scene starts. TuhoaJuna destroys those wagons and builds a fresh train.
 */
using System;

[Serializable]
public class junaRandomi : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform veturi;
	
	public UnityEngine.GameObject[] vaunut;
	
	public float etaisyys;
	
	public int pituusMin;
	
	public int pituusMax;
	
	private int pituus;
	
	public UnityEngine.GameObject[] vaunujarjestys;
	
	public junaRandomi()
	{
		etaisyys = 28f;
		pituusMax = 6;
	}
	
	public virtual void Start()
	{
		this.RakennaJuna();
	}
	
	public virtual void RakennaJuna()
	{
		// The int Range excludes pituusMax, so with the defaults 0 and 6 the train gets 0 to 5
		// wagons.
		pituus = UnityEngine.Random.Range(pituusMin, pituusMax);
		vaunujarjestys = new UnityEngine.GameObject[pituus];
		{
			for (int i = 0; i < pituus; i++)
			{
				UnityEngine.GameObject vaunu = null;
				vaunu = UnityEngine.Object.Instantiate(vaunut[UnityEngine.Random.Range(0, vaunut.Length)], this.veturi.position, this.veturi.rotation);
				// Each wagon is set etaisyys further along negative x, so with 28, wagon 0 sits 28
				// units back and wagon 2 sits 84.
				float newX = vaunu.transform.position.x - ((i + 1) * this.etaisyys);
				UnityEngine.Vector3 pos = vaunu.transform.position;
				pos.x = newX;
				vaunu.transform.position = pos;
				vaunu.transform.parent = transform;
				vaunujarjestys[i] = vaunu;
			}
		}
	}
	
	public virtual void TuhoaJuna()
	{
		{
			// pituus still holds the old length here, because RakennaJuna only rolls a new one
			// afterwards.
			for (int i = 0; i < pituus; i++)
			{
				UnityEngine.Object.Destroy(vaunujarjestys[i]);
			}
		}
		this.RakennaJuna();
	}
	
	public virtual void Main()
	{
	}
}
