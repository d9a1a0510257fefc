/*
 * Drives an enemy that chases the player and, when close enough, drains the shared static health
 * value. Each frame Update first checks whether health has reached zero and sets
 * gamecontroler.isgameover. It then compares the playerForDist-to-dinoForDist distance with
 * dinoActivationDistance. Within attackDist it plays the attack animation, schedules shoot two
 * seconds later, raises PLAYERDEATHSOUND.isatacking and turns toward the player. Otherwise it
 * turns and moves forward through the Rigidbody at localSpeed. shoot lowers health and copies it
 * onto the healthbar slider.
 */
using UnityEngine;
using UnityEngine.UI;
public class dinoaa : MonoBehaviour {
  
    /// <summary>
    /// Static, so every instance shares one value, and each instance's Start sets it back to 100.
    /// </summary>
    public static float health = 100f;
    public AudioClip attackSound;
    public Transform player;
    public AnimationClip moveAnim;
    public AnimationClip attackAnim;
    public AnimationClip idleAnim;
    public Transform dino;
    public Texture blood;
    public float damage;
    public Transform dinoForDist;
    public Transform playerForDist;
    /// <summary>
    /// Holds the configured speed, so the move branch can restore localSpeed after something sets
    /// it to 0.
    /// </summary>
    float tempspeed;
    public Slider healthbar;
    /// <summary>
    /// Earliest Time.time at which the gate in shoot opens again.
    /// </summary>
    float nextfire;
    public float damge;
    float time;


    public float attackDist = 5f;
    public int dinoActivationDistance = 30;
    public float localSpeed = 5f;
    public float fireRate = 0.5f;

    public bool isDrawBloodTexture = true;
    
    //draw blood texture
    void OnGUI()
    {
        if (isDrawBloodTexture)
        {
            //if attack draw blood texture
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);
        }
        else
        {
            isDrawBloodTexture = false;
        }
    }
    // Use this for initialization
    void Start()
    {
        health = 100;
        isDrawBloodTexture = false;
        tempspeed = localSpeed;
    }

    // Update is called once per frame
    void Update()
    {
            if (health <= 0 )
            {
                gamecontroler.isgameover = true;
            }
            // Activation is measured between playerForDist and dinoForDist, while attack and
            // movement use dino and player.
            if (Vector3.Distance(playerForDist.position, dinoForDist.position) <= dinoActivationDistance)
            {
                if (Vector3.Distance(dino.position, player.position) <= attackDist)
                {

                    //attack anim
                    dino.GetComponent<Animation>().Stop(moveAnim.name);
                    GetComponent<Animation>().Play(attackAnim.name);

                    // This runs on every frame spent in range, so a separate delayed shoot call is
                    // queued each frame. At 60 fps, one second in range queues 60 calls.
                    Invoke("shoot", 2f);
                    PLAYERDEATHSOUND.isatacking = true;
                    dino.rotation = Quaternion.Slerp(dino.rotation, Quaternion.LookRotation(player.position - dino.position), Time.deltaTime * 9);
                    // Keeping only the yaw keeps the dino upright when the player is above or
                    // below it.
                    dino.eulerAngles = new Vector3(0, dino.eulerAngles.y, 0);
                }
                else if (Vector3.Distance(dino.position, player.position) > attackDist)
                {

                    dino.GetComponent<Animation>().Stop(attackAnim.name);
                    localSpeed = tempspeed;
                    dino.rotation = Quaternion.Slerp(dino.rotation, Quaternion.LookRotation(player.position - dino.position), Time.deltaTime * 9);
                    dino.eulerAngles = new Vector3(0, dino.eulerAngles.y, 0);

                    // The local forward vector (0, 0, localSpeed) is turned into world space, then
                    // scaled by deltaTime below. With localSpeed 5 and a 0.02 s frame, the dino
                    // moves 0.1 units.
                    var forward = dino.TransformDirection(0, 0, localSpeed);

                    GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + forward * Time.deltaTime);
                    dino.GetComponent<Animation>().Play(moveAnim.name);

                }
                else if (Vector3.Distance(dino.position, player.position) <= attackDist)
                {
                    localSpeed = 0;
                    dino.GetComponent<Animation>().Stop(moveAnim.name);
                    Attack();
                    GetComponent<AudioSource>().PlayOneShot(attackSound, 100);
                }
            }
    }

    void Attack()
    {

        shoot();
        dino.rotation = Quaternion.Slerp(dino.rotation, Quaternion.LookRotation(player.position - dino.position), Time.deltaTime * 9);
        dino.eulerAngles = new Vector3(0, dino.eulerAngles.y, 0);

        var forward = dino.TransformDirection(0, 0, localSpeed);
        dino.GetComponent<Animation>().Play(moveAnim.name);
        GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + forward * Time.deltaTime);

        GetComponent<AudioSource>().PlayOneShot(attackSound,100);
    }

    void shoot()
    {
        // The loss is scaled by the frame time of the frame the call runs in. With damge 10 and
        // deltaTime 0.02, each call removes 0.2 health.
        health -= damge * Time.deltaTime;
        healthbar.value = health;

        
        // With fireRate 0.5, a call at Time.time 3 sets nextfire to 3.5.
        if (Time.time > nextfire)
        {
            
            nextfire = Time.time + fireRate;

        }

    }
    void ReduceHealth()
    {
    }
    void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // A temporary object is placed at position so the clip sounds from there, and it is
        // destroyed after clip.length seconds.
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.minDistance = 20;
        source.Play();
        GetComponent<AudioSource>().PlayOneShot(clip, 2f);


        Object.Destroy(go, clip.length);
    }
}
