/*
 * Drives the bird. FlapButton sets a flag that the next FixedUpdate turns into an upward velocity,
 * a sound and a score point, and each physics step tilts the sprite by vertical speed. Hitting a
 * pipe or the ground stops time, shows the game-over panel, stores the best score and tries to
 * show an interstitial ad that Start requests.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;



public class playerController : MonoBehaviour
{
    public float boundForce;
    Animator anim;
    Rigidbody2D myBody;

    [SerializeField]
    AudioSource audio;

    [SerializeField]
    AudioClip flying, dieClip;

    bool isAlive;
    bool didFlap;
    int score;

    public Text scoretext, lastScore, bestScoreText;
    private InterstitialAd interstitial;

    
    void Awake()
    {
        isAlive = true;
        myBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        // Time scale is global and a collision sets it to zero, so a reloaded scene would stay
        // frozen without this reset.
        Time.timeScale = 1;
    }

    void FixedUpdate()
    {
        BirdMove();
    }

    void BirdMove()
    {
        //bird bound
        if (isAlive && didFlap)
        {
            // Clearing the flag makes each button press give one jump.
            didFlap = false;
            myBody.velocity = new Vector2(myBody.velocity.x, boundForce);
            audio.PlayOneShot(flying);
            score++;
            scoretext.text = score.ToString();
        }

        // rotate bird
        if(myBody.velocity.y > 0)
        {
            // Lerp clamps its factor to 0..1, so 2.5 units per second upward gives 30 degrees and
            // any speed of 5 or more gives 60.
            float angle = Mathf.Lerp(0, 60, myBody.velocity.y / 5);
            transform.rotation = Quaternion.Euler(0, 0, angle);
        }
        else if (myBody.velocity.y == 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else if (myBody.velocity.y < 0)
        {
            float angle = Mathf.Lerp(0, -45, -myBody.velocity.y / 5);
            transform.rotation = Quaternion.Euler(0, 0, angle);
        }
    }

    public void FlapButton()
    {
        didFlap = true;
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "pipe" || coll.gameObject.tag =="ground")
        {
            if (isAlive)
            {
                // The isAlive guard plays the death sound and trigger only once, but the panel,
                // score and ad steps below run on every pipe or ground hit.
                isAlive = false;
                audio.PlayOneShot(dieClip);
                anim.SetTrigger("birdDie");
                Time.timeScale = 0;
            }
            if (gamecontroll.instance != null)
            {
                gamecontroll.instance.ShowGameOver();
            }
            gameOver();
            
            show();
            
            
        }
    }
    private void gameOver()
    {
        lastScore.text = score.ToString();
        int bestScore = PlayerPrefs.GetInt("bestScore", 0);
        if (score > bestScore)
        {
            PlayerPrefs.SetInt("bestScore", score);
        }
        // Shows the stored value, which is the new score if it beat the previous best.
        bestScoreText.text = PlayerPrefs.GetInt("bestScore", 0).ToString();
    }
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);

    }
    void show()
    {

        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }


        // Schedules another show call one second later, so it keeps repeating.
        Invoke("show", 1);
    }
    void Start()
    {
        RequestInterstitial();
    }
    void OnDestroy()
    {
        interstitial.Destroy();
    }
}
