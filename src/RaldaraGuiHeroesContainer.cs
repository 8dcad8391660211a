/*
 * Shows one hero model from a fixed set of renderers, hiding the previously visible one and giving
 * the shown one the selected or normal material.
 */
using UnityEngine;

public class RaldaraGuiHeroesContainer : MonoBehaviour {

	public int containerHeroId;

	public GameObject visibleHero;
	public Material notSelectedMaterial;
	public Material selectedMaterial;
	public MeshRenderer[] containerHeroesMeshRenderersAray;

	/// <summary>
	/// heroID indexes containerHeroesMeshRenderersAray directly, so it must be within the array.
	/// Showing the same hero again leaves it active and only swaps its material.
	/// </summary>
	public void ShowHero (int heroID, bool isSelected)
	{
		if(visibleHero != null)
		{
			if(visibleHero != containerHeroesMeshRenderersAray[heroID].gameObject)
			{
				visibleHero.SetActive(false);
			}

		}

		visibleHero = containerHeroesMeshRenderersAray[heroID].gameObject;
		if(isSelected == true)
		{
			containerHeroesMeshRenderersAray[heroID].material = selectedMaterial;
		}
		else
		{
			containerHeroesMeshRenderersAray[heroID].material = notSelectedMaterial;
		}


		visibleHero.SetActive(true);

		containerHeroId = heroID;

	}

}
