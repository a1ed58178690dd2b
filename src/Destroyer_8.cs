/*
 * Advances to Scene2 when the score slider reaches 32, checked each frame; entering this trigger
 * with a lower score reloads Scene1 instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Destroyer_8 : MonoBehaviour {

    public Slider barraPontuacao;
    public GameObject obj;

    // Update is called once per frame
    void Update()
    {
        if(barraPontuacao.value >= 32)
        {
            Application.LoadLevel("Scene2");
        }
    }
    void OnTriggerEnter2D()
    {
        if (barraPontuacao.value >= 32)
        {
            Application.LoadLevel("Scene2");
        }
        else {
            Application.LoadLevel("Scene1");
        }
    }
}
