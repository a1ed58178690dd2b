/*
 * Backs menu buttons: loads a scene by name, quits, and swaps panels, where Creditos shows credits
 * and hides the main menu when true, reversing both otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {

	public Transform mainMenu;
	public Transform creditos;

	public void LoadScene(string name){
		Application.LoadLevel( name );
	}
	public void QuitGame(){
		Application.Quit();
	}
	public void Creditos (bool clicked) {
		if(clicked == true){
			creditos.gameObject.SetActive(clicked);
			mainMenu.gameObject.SetActive(false);
		}else{
			creditos.gameObject.SetActive(clicked);
			mainMenu.gameObject.SetActive(true);
		}
	}
}
