/*
 * Loads Scene4 once the score slider reaches 30, checked every frame; a trigger entry while the
 * score is still below 30 reloads Scene3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Destroyer_32 : MonoBehaviour {

    public Slider barraPontuacao;
    public GameObject obj;

    // Update is called once per frame
    void Update()
    {
        if (barraPontuacao.value >= 30)
        {
            Application.LoadLevel("Scene4");
        }
        
    }

    void OnTriggerEnter2D()
    {
        if (barraPontuacao.value >= 30)
        {
            Application.LoadLevel("Scene4");
        }
        else {
            Application.LoadLevel("Scene3");
        }
    }
}
