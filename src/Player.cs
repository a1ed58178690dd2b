/*
 * Moves the side-scrolling player and keeps its score. Update only records key input into flags;
 * FixedUpdate applies them and then clears every flag. stage picks the vertical mode: 0 shifts the
 * transform by playerY_8, 1 pushes with force 60 without gravity, and 2 pushes with force 250
 * under gravity. Triggers raise the score slider and mark the top or bottom edge.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {
	public float speed;
	public float playerY_8;
	public float	playerY_16;
	public float	playerY_32;

	Rigidbody2D rb;

	/// <summary>
	/// Mode 0, 1 or 2, set in the inspector and by the 0, 1 and 2 keys; any other value makes
	/// vertical input do nothing.
	/// </summary>
	public int stage;

	bool upKeyPressed;
	bool downKeyPressed;

	bool zeroPressed;
	bool onePressed;
	bool twoPressed;

    /// <summary>
    /// Set by touching an endTop or endBot trigger; each blocks movement in its own direction until
    /// a move the other way clears it.
    /// </summary>
    bool endTop;
    bool endBot;

    //Camera - trabalhar com aspecto responsivo
    public Camera cam;
    float height;

    //Pontuação
    public Slider barraPontuacao;
    public int scoreSomador;
    public int scoreMaximo;



    // Use this for initialization
    void Start () {
        //Inicializar variáveis
        upKeyPressed = false;
        downKeyPressed = false;

		speed = 0.2f;
		rb = GetComponent<Rigidbody2D>();
		playerY_8 = 0.5f;
		playerY_16 = 0.8f;

        //Camera
        height = 2f * cam.orthographicSize;

        //Pontuação
        barraPontuacao.value = 0;
        scoreSomador = 1;

        endTop = false;
        endBot = false;


        if (stage == 2)
        {
            rb.gravityScale = 1f;
        }
    }

    // Update is called once per frame
    void Update () {
        

        //Controles do jogo
		//Move para cima
		if (stage == 0) {
			if (Input.GetKey (KeyCode.UpArrow) || Input.GetKey (KeyCode.W)) {
				upKeyPressed = true;
			}
			//Move para baixo
			if (Input.GetKey (KeyCode.DownArrow) || Input.GetKey (KeyCode.S))
			{
				downKeyPressed = true;
			}
		}
		else if (stage == 1)
		{
			//Move para cima
			if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
			{
				upKeyPressed = true;
			}
			//Move para baixo
			if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
			{
				downKeyPressed = true;
			}
		}
		else if(stage == 2)
		{
			//Move para cima
			if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
			{
				// In stage 2 the arrow keys count only on the frame they go down, while W and S
				// count on every frame they are held.
				upKeyPressed = true;
			}
			//Move para baixo
			if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
			{
				downKeyPressed = true;
			}
		}
		if (Input.GetKeyDown(KeyCode.Alpha0))
		{
			zeroPressed = true;
			stage = 0;
		}

		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			onePressed = true;
			stage = 1;
		}

		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			twoPressed = true;
			stage = 2;
		}
	}

    void FixedUpdate()
    {
        if (upKeyPressed && !endTop)
        {
            endBot = false;
            if (stage == 0)
            {
                rb.gravityScale = 0f;
                rb.transform.Translate(new Vector3(0, playerY_8));
            }
            else if (stage == 1)
            {
                rb.gravityScale = 0f;
                rb.AddForce(new Vector2(0, 60));
            }
            else if (stage == 2)
            {
                rb.AddForce(new Vector2(0, 250));
            }
        }

        if (downKeyPressed && !endBot)
        {

            endTop = false;

            if (stage == 0)
            {
                rb.gravityScale = 0f;
                rb.transform.Translate(new Vector3(0, playerY_8 * -1, 0));
            }
            else if (stage == 1)
            {
                rb.gravityScale = 0f;
                rb.AddForce(new Vector2(0, -60));
            }
            else if (stage == 2)
            {
                rb.AddForce(new Vector2(0, -250));
            }

        }

        if (zeroPressed)
        {
            // Together with the shared step below, the player advances 2 × speed (0.4 units by
            // default) on the step that enters stage 0.
            rb.transform.Translate(new Vector3(speed, 0f, 0f));
            rb.velocity = Vector3.zero;
            rb.gravityScale = 0f;
            stage = 0;
        }

        if (onePressed)
        {
            rb.velocity = Vector3.zero;
            rb.gravityScale = 0f;
            stage = 1;
        }


        if (twoPressed)
        {
            rb.velocity = Vector3.zero;
            rb.gravityScale = 1f;
            stage = 2;
        }



        // Rightward motion of speed units per physics step, whatever the input; 0.2 × 50 steps
        // gives 10 units per second at the default 0.02 s timestep.
        rb.transform.Translate(new Vector3(speed, 0f, 0f));

        // Clearing here means a key seen in one Update is applied in one physics step only, even
        // when several steps run that frame.
        upKeyPressed = false;
        downKeyPressed = false;
        zeroPressed = false;
        onePressed = false;
        twoPressed = false;

    }
    void aumentaPontuacao()
    {
        // The check runs before adding, so with scoreMaximo 32 and value 32 the value still rises
        // to 33 unless the slider's maxValue clamps it.
        if (barraPontuacao.value <= scoreMaximo)
        {
            barraPontuacao.value += scoreSomador;
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.CompareTag("obstaculo"))
        {
            other.gameObject.SetActive(false);
            aumentaPontuacao();
        }

        if(other.gameObject.CompareTag("endTop"))
        {

            endTop = true;
            rb.velocity = Vector3.zero;
        }
        else if(other.gameObject.CompareTag("endBot"))
        {
            endBot = true;
            rb.velocity = Vector3.zero;
        }



    }

}
