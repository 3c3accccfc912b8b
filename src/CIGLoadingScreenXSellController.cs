/*
 * Unity component holding game list, tutorial and game state references. On Start it checks
 * whether the GameInterface singleton instance exists.
 */
using UnityEngine;
using LanvoRix.UI.GameList;
using LanvoRix.CrossSelling;

public class CIGLoadingScreenXSellController : MonoBehaviour {
	private CIGCrossSellManager XSellManager;
	private CrossSellLoader XSellLoader;
	public GameListStateController GameList;
	public CIGTutorialManager Tutorial;

	public CIGGameState GameState;

	public void Start(){
		InitXSelling();

	}




	 void  InitXSelling (){
		if(LanvoRix.Singleton<GameInterface>.Instance == null){ 
			return; 
		}
	}
}
