/*
 * Drives the level-selection screen: Start resets time scale, shows the star count out of 43 and
 * schedules music after half a second. Button handlers only set SuicheDeNegro, and Update acts on
 * it every frame: 0 fades the CanvasGroup in, 1 is idle, and 2 to 5 hide Panel, write a
 * destination to SaveManager.ADondeDeboir and activate Cargador.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CanvasNiveles : MonoBehaviour 
{
	private CanvasGroup fadeGroup;
	private float fadeInSpeed = 1f;
	public int variable;
	public Text EstrellasObtenidas;
	public GameObject Cargador;
	public int SuicheDeNegro;
	public GameObject Panel;
	
	void Start()
	{
		TappxManagerUnity.instance.loadInterstitial(false);
		SaveManager.instance.FuncionPrimeraVez(false);
		Time.timeScale = 1;
		fadeGroup = FindObjectOfType<CanvasGroup>();
		
		fadeGroup.alpha = 1;
		EstrellasObtenidas.text = SaveManager.instance.state.EstrellasObtenidas.ToString() + " / 43";
		System.GC.Collect();
		Invoke("Musica", 0.5f);
	
	}
	
	
	void Update()
	{
		

		if (SuicheDeNegro == 0)
		{
			// With fadeInSpeed 1 the alpha falls from 1 to 0 over the first second after the scene
			// loads.
			fadeGroup.alpha = 1 - Time.timeSinceLevelLoad * fadeInSpeed;
			
			if (fadeGroup.alpha == 0)
			{
				SuicheDeNegro = 1;
			}
		}
		else if (SuicheDeNegro > 1)
		{
			
			// States above 1 are never cleared here, so this branch repeats each frame once a
			// button is pressed.
			Panel.SetActive(false);
			
			if (SuicheDeNegro == 2)
			{
				AudioManager.instance.DetenerMusica();
				SaveManager.instance.ADondeDeboir = 2;
				Cargador.SetActive(true);
			}
			else if (SuicheDeNegro == 3)
			{
				SaveManager.instance.ADondeDeboir = 4;
				Cargador.SetActive(true);
			}
			else if (SuicheDeNegro == 4)
			{
				// Holds the level index plus 6, so level 3 sends destination 9.
				SaveManager.instance.ADondeDeboir = variable ;
				Cargador.SetActive(true);
			}
			else if (SuicheDeNegro == 5)
			{
				SaveManager.instance.ADondeDeboir = 3;
				Cargador.SetActive(true);
			}
		}
	}

	public void OnLevelSelect(int currentIndex)
	{
		Manager.Instance.currentLevel = currentIndex;
		AudioManager.instance.FuncionBotonBurbuja();
		
		// Examples: index 7 gives "7" and index 12 gives "12".
		if (currentIndex <= 9)
		{
			
			Manager.Instance.IndicadorLevel = currentIndex.ToString("0");
		}
		else
		{
			
			Manager.Instance.IndicadorLevel = currentIndex.ToString("00");
		}
		
		variable = currentIndex + 6;
		
		SuicheDeNegro = 4;
	}

	public void RegresarMenu()
	{
		SuicheDeNegro = 2;
	}
	
	public void IrAIntrucciones()
	{
		SuicheDeNegro = 3;
	}

	public void Cinematografia()
	{
		SuicheDeNegro = 5;
	}
	
	public void MovimientodeFlechas()
	{
		AudioManager.instance.FuncionBotonBurbuja();
	}
	public void Musica()
	{
		if (!AudioManager.instance.MusicaActiva)
		{
			AudioManager.instance.SeleccionDeMusica();
			AudioManager.instance.SuicheMusica();
		}
		
		
	}
	
	
	public void MostrarIntersticial()
	{
		// At 20 attempts the counter is reset even when no interstitial is ready.
		if (SaveManager.instance.state.IntentoIntercencial == 20)
		{
			if (TappxManagerUnity.instance.isInterstitialReady())
			{
				TappxManagerUnity.instance.interstitialShow();
			}
			
			SaveManager.instance.FuncionResetearIntentosIntercencial();
		}
		else
		{
			SaveManager.instance.FuncionIntentosIntercencial();
		}
	}
	
	
}
