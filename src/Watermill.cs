/*
 * Sets the mill's sound volume and water particles from its size and the sprinkler's state.
 * activated and med record the current mode, so each change runs once. Size 2 gives strong water
 * at volume 0.4. Size 1 gives weak water at 0.1, unless the sprinkler is activated, in which case
 * leaving size 2 silences everything. Size 0 silences it too.
 */
using DG.Tweening;
using UnityEngine;

public class Watermill : MonoBehaviour
{
    [SerializeField] private AudioSource millSource;
    [SerializeField] private ParticleSystem water, waterNoCurrent;
    [SerializeField] private GameObject sprinkler;

    private bool activated, med;

    private void Update()
    {
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            millSource.DOFade(0.4f, 1f);
            waterNoCurrent.Stop();
            water.Play();
            med = false;
            activated = true;
        }
        else if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && !med && !sprinkler.GetComponent<Sprinkler>().GetActivated())
        {
			millSource.DOFade(0.1f, 1f);

			water.Stop();
            waterNoCurrent.Play();
            activated = false;
            med = true;
        }
        else if (this.gameObject.GetComponent<ScaleObject>().GetSize() <= 1 && activated && sprinkler.GetComponent<Sprinkler>().GetActivated())
        {
			millSource.DOFade(0, 1f);

			waterNoCurrent.Stop();
            water.Stop();
            med = false;
            activated = false;
        }
        else if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && activated || this.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && med)
        {
			millSource.DOFade(0, 1f);
			waterNoCurrent.Stop();
			water.Stop();
            med = false;
            activated = false;
        }
    }
}
