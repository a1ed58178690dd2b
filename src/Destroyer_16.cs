/*
 * Loads Scene3 once the score slider reaches 32, checked every frame; touching this trigger before
 * then reloads Scene2 instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Destroyer_16 : MonoBehaviour {
    public Slider barraPontuacao;
    public GameObject obj;
    void Update()
    {
        if (barraPontuacao.value >= 32)
        {
            Application.LoadLevel("Scene3");
        }

    }
    void OnTriggerEnter2D()
    {
        if (barraPontuacao.value >= 32)
        {
            Application.LoadLevel("Scene3");
        }
        else {
            Application.LoadLevel("Scene2");
        }

    }
}
