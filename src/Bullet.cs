/*
 * Drives a fired projectile and settles what it hits. Each frame it pushes itself forward. On a
 * collision with a tagged target it plays the shot sound, spawns a matching particle effect,
 * destroys both objects and reports the hit to the shared GameManager. The coloured bottles give
 * normal score and lower the target count, the special bottle gives bonus score plus a bullet and
 * extra time, and a box gives only bullets. The hasHit flag, shared by every branch, lets one
 * bullet score at most once. Two plain data holders with public fields and no behaviour sit
 * alongside.
 */
using UnityEngine;

/// <summary>
/// Carries one request's sender, what is asked for and its ID; IsSelected is a plain flag with no
/// logic attached here.
/// </summary>
public class RequestData
{
    public string SenderName;
    public string SenderID;
    public string AskingFor;
    public string RequestID;

    public bool IsSelected;

}


public class FriendsDetails
{
    /// <summary>
    /// Three strings declared in one field list; each starts as null until assigned.
    /// </summary>
    public string ID,FirstName,ImageURL;

}

public class Bullet : MonoBehaviour {

    /// <summary>
    /// One effect prefab per target tag: blue, green, red, yellow and pink bottles use their
    /// colour, and the special bottle uses particalsSpcl.
    /// </summary>
    public GameObject particalsBlue, particalsGreen, particalsRed, particalsYellow, particalsPink, particalsSpcl;

    /// <summary>
    /// Set on the first hit so a bullet scores only once. Destroy is deferred until the end
    /// of the frame, so more contacts in the same physics step can still reach OnCollisionEnter
    /// before the bullet is gone.
    /// </summary>
    private bool hasHit = false;

    // Update is called once per frame
    public void Update () {

        // Applies 25*200 = 5000 units of force along the bullet's own forward axis on every
        // rendered frame, so its speed keeps rising until it is destroyed; the object needs a
        // Rigidbody.
        this.transform.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * (25*200));
    }

    /// <summary>
    /// Tags are tested with separate ifs rather than else-if, but each collider has one tag, so at
    /// most one branch matches per contact.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("bottleblue"))
        {
            if (!hasHit)
            {
                hasHit = true;
                SoundController.Static.Playbottleshoot();
                GameObject effect = Instantiate(particalsBlue, collision.gameObject.transform.position, collision.gameObject.transform.rotation) as GameObject;
                // The effect object removes itself one second after it spawns.
                Destroy(effect, 1f);
                Destroy(collision.gameObject);
                // Destroy takes effect at the end of the frame, so the GameManager calls below
                // still run on this contact.
                Destroy(this.gameObject);
                GameManager.instance.IncreaseScore();
                GameManager.instance.DecreaseTgcount();
            }
            // Runs on every contact with this tag, even after the bullet has already scored.
            print("collision happend");
        }
        if (collision.gameObject.CompareTag("bottlered"))
        {
            if (!hasHit)
            {
                hasHit = true;
                SoundController.Static.Playbottleshoot();
                Debug.Log("red");
                GameObject effect = Instantiate(particalsRed, collision.gameObject.transform.position, collision.gameObject.transform.rotation) as GameObject;
                Destroy(effect, 1f);
                Destroy(collision.gameObject);
                Destroy(this.gameObject);
                GameManager.instance.IncreaseScore();
                GameManager.instance.DecreaseTgcount();
            }
            print("collision happend");
        }
        if (collision.gameObject.CompareTag("bottleGreen"))
        {
            if (!hasHit)
            {
                hasHit = true;
                SoundController.Static.Playbottleshoot();
                print("green");
                GameObject effect = Instantiate(particalsGreen, collision.gameObject.transform.position, collision.gameObject.transform.rotation) as GameObject;
                Destroy(effect, 1f);
                Destroy(collision.gameObject);
                Destroy(this.gameObject);
                GameManager.instance.IncreaseScore();
                GameManager.instance.DecreaseTgcount();
            }
            print("collision happend");
        }
        if (collision.gameObject.CompareTag("bottleYellow"))
        {
            if (!hasHit)
            {
                hasHit = true;
                SoundController.Static.Playbottleshoot();
                GameObject effect = Instantiate(particalsYellow, collision.gameObject.transform.position, collision.gameObject.transform.rotation) as GameObject;
                Destroy(effect, 1f);
                Destroy(collision.gameObject);
                Destroy(this.gameObject);
                GameManager.instance.IncreaseScore();
                GameManager.instance.DecreaseTgcount();
            }
            print("collision happend");
        }
        if (collision.gameObject.CompareTag("bottlePink"))
        {
            if (!hasHit)
            {
                hasHit = true;
                SoundController.Static.Playbottleshoot();
                GameObject effect = Instantiate(particalsPink, collision.gameObject.transform.position, collision.gameObject.transform.rotation) as GameObject;
                Destroy(effect, 1f);
                Destroy(collision.gameObject);
                Destroy(this.gameObject);
                GameManager.instance.IncreaseScore();
                GameManager.instance.DecreaseTgcount();
            }
            print("collision happend");
        }
        // The special bottle calls the bonus score method instead of the normal one, and also adds
        // a bullet and time.
        if (collision.gameObject.CompareTag("Spclbottle"))
        {
            if (!hasHit)
            {
                hasHit = true;
                SoundController.Static.Playbottleshoot();
                GameObject effect = Instantiate(particalsSpcl, collision.gameObject.transform.position, collision.gameObject.transform.rotation) as GameObject;
                Debug.Log("Score +2");
                Destroy(effect, 1f);
                Destroy(collision.gameObject);
                Destroy(this.gameObject);
                GameManager.instance.IncreaseScorebybonus();
                GameManager.instance.DecreaseTgcount();
                GameManager.instance.IncreaseBullets();
                GameManager.instance.increaseTime();
            }
            print("collision happend");
        }
        // A box spawns no effect and leaves the target count unchanged. Because !hasHit is part of
        // this condition, the print also runs only on the first hit.
        if (collision.gameObject.CompareTag("Box") && !hasHit)
        {
            hasHit = true;
            SoundController.Static.Playbottleshoot();
            Debug.Log("bullets +2");
            Destroy(collision.gameObject);
            Destroy(this.gameObject);
            GameManager.instance.IncreaseBullets();
            print("collision happend");
        }
    }
}
