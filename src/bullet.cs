/*
 * Handles a fired shell's impact by reading the struck object's tag and, for each tag, hiding the
 * visible shell model, spawning explosion, fire or blood prefabs that remove themselves after a
 * delay, sometimes removing the struck object, and raising a level objective counter on
 * PlayerFire1. The tag checks are separate if statements rather than an else-if chain, so every
 * block whose test passes runs. Each block plays sound only when the SoundOn preference allows it,
 * by calling PlayAudioClip, which builds a temporary positioned audio object that removes itself
 * once the clip has finished.
 */
using System;
using UnityEngine;

[Serializable]
public class bullet : MonoBehaviour
{
    /// <summary>
    /// Visible shell mesh; impact blocks hide it with SetActive(false), while this object and its
    /// collider stay in the scene as far as this class goes.
    /// </summary>
    public Transform ShellModel;
    /// <summary>
    /// Explosion prefab used for TankBody, Building, the enemy tags, Concrete and Plane hits.
    /// </summary>
    public GameObject prefebTankExplosion;
    public GameObject prefabTankFire;
    /// <summary>
    /// Explosion prefab used by most tag blocks; prefabWallExplosion1 is spawned only as the second
    /// blast on Boats.
    /// </summary>
    public GameObject prefabWallExplosion;
    public GameObject prefabWallExplosion1;
    public GameObject prefabWallFire;
    public GameObject brokenWall1;
    public GameObject brokenWall2;
    public GameObject brokenWall3;
    /// <summary>
    /// Scene objects hidden on Drum1, Drum2 and Drum3 hits; these are the assigned references, not
    /// necessarily the collider that was struck.
    /// </summary>
    public GameObject drums1;
    public GameObject drums2;
    public GameObject drums3;
    public GameObject bloodEffect;
    /// <summary>
    /// Single clip shared by every impact block.
    /// </summary>
    public AudioClip explosionSound;
    public virtual void Update()
    {
    }

    /// <summary>
    /// Unity calls this on physical contact; an object whose tag matches none of the blocks below
    /// gets no effect, and the shell model stays visible.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        GameObject explosion;
        // Container is the only wall-type tag whose struck object is hidden here.
        if (collision.gameObject.tag == "Container")
        {
            collision.gameObject.SetActive(false);
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            // The explosion object is removed 3 seconds after it spawns, so no cleanup is needed
            // elsewhere.
            Destroy(explosion, 3);
            // Sound plays only if the stored string is exactly "True"; a missing key or any other
            // value keeps the hit silent.
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        if (collision.gameObject.tag == "Metal")
        {
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            Destroy(explosion, 3);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        if (collision.gameObject.tag == "Concrete")
        {
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            Destroy(explosion, 3);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        if (collision.gameObject.tag == "Dirt")
        {
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            Destroy(explosion, 3);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        GameObject wallFire;
        // The drum blocks add a fire prefab that lives 10 seconds, outlasting the 3-second
        // explosion.
        if (collision.gameObject.tag == "Drum1")
        {
            // This deactivates the drums1 reference, so with several Drum1-tagged objects the
            // assigned one disappears no matter which was hit.
            drums1.gameObject.SetActive(false);
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            wallFire = (GameObject) Instantiate(prefabWallFire, transform.position, transform.rotation);
            Destroy(explosion, 3);
            Destroy(wallFire, 10f);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        if (collision.gameObject.tag == "Drum2")
        {
            ShellModel.gameObject.SetActive(false);
            drums2.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            wallFire = (GameObject) Instantiate(prefabWallFire, transform.position, transform.rotation);
            Destroy(explosion, 3);
            Destroy(wallFire, 10f);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        if (collision.gameObject.tag == "Drum3")
        {
            ShellModel.gameObject.SetActive(false);
            drums3.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            wallFire = (GameObject) Instantiate(prefabWallFire, transform.position, transform.rotation);
            Destroy(explosion, 3);
            Destroy(wallFire, 10f);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        GameObject tankFire;
        // Tank hits leave a burning effect but do not remove or disable the struck tank.
        if (collision.gameObject.tag == "TankBody")
        {
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefebTankExplosion, transform.position, transform.rotation);
            tankFire = (GameObject) Instantiate(prefabTankFire, transform.position, transform.rotation);
            Destroy(explosion, 3f);
            Destroy(tankFire, 10f);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        if (collision.gameObject.tag == "Building")
        {
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefebTankExplosion, transform.position,
                transform.rotation);
            // Fire is shifted 0.5 units along world negative x; a hit at (10, 2, 5) puts the fire
            // at (9.5, 2, 5) and the explosion at (10, 2, 5).
            tankFire =
                (GameObject) Instantiate(prefabTankFire,
                    transform.position - new Vector3(0.5f, 0, 0), transform.rotation);
            Destroy(explosion, 3f);
            Destroy(tankFire, 10f);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        // Six enemy tags share one block; each such hit removes the enemy and shows blood as well
        // as an explosion.
        if (collision.gameObject.tag == "StaticEnemyRifle" || collision.gameObject.tag == "StaticEnemyGun" ||
            collision.gameObject.tag == "PatrolEnemy" || 
            collision.gameObject.tag == "SniperLyingEnemy" ||
            collision.gameObject.tag == "SniperEnemy" ||
            collision.gameObject.tag == "ParachuteEnemy")
        {
            ShellModel.gameObject.SetActive(false);
            GameObject blood =
                (GameObject) Instantiate(bloodEffect, transform.position, transform.rotation);
            // Blood lasts half a second, much shorter than the 3-second explosion.
            Destroy(blood, 0.5f);
            // Unity defers Destroy until after the current frame's updates, so the rest of this
            // block still runs normally.
            Destroy(collision.gameObject);
            explosion = (GameObject) Instantiate(prefebTankExplosion, transform.position,
                transform.rotation);
            Destroy(explosion, 3f);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        // Concrete also matches the block above, so a concrete hit spawns both explosion prefabs
        // and plays the explosion sound twice.
        if (collision.gameObject.tag == "Concrete" || collision.gameObject.tag == "Plane")
        {
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefebTankExplosion, transform.position,
                transform.rotation);
            Destroy(explosion, 3f);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        // Untagged is Unity's default tag, so objects never given a tag still produce an
        // explosion.
        if (collision.gameObject.tag == "Untagged")
        {
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            Destroy(explosion, 3);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        // Helicopter hits remove the target but, unlike the Aphache tag, do not raise an objective
        // counter.
        if (collision.gameObject.tag == "heli_enemy123")
        {
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            Destroy(explosion, 3);
            Destroy(collision.gameObject);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        if (collision.gameObject.tag == "Aphache")
        {
            // Static counter on PlayerFire1; each Aphache collision adds one to the level 2 tally
            // before the target is removed.
            PlayerFire1.Level2Objectives = PlayerFire1.Level2Objectives + 1;
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            Destroy(explosion, 3);
            Destroy(collision.gameObject);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }

        if (collision.gameObject.tag == "Boats")
        {
            // Boats count toward level 1, Aphache toward level 2 and BigBoats toward level 3.
            PlayerFire1.Level1Objectives = PlayerFire1.Level1Objectives + 1;
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            Destroy(explosion, 3);
            Destroy(collision.gameObject);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
            // Euler angles rebuilt from this transform give the same orientation as
            // transform.rotation, so both blasts share position and facing.
            GameObject secondExplosion = (GameObject) Instantiate(prefabWallExplosion1,
                transform.position,
                Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
            Destroy(secondExplosion, 3);
        }

        if (collision.gameObject.tag == "BigBoats")
        {
            PlayerFire1.Level3Objectives = PlayerFire1.Level3Objectives + 1;
            ShellModel.gameObject.SetActive(false);
            explosion = (GameObject) Instantiate(prefabWallExplosion, transform.position, transform.rotation);
            Destroy(explosion, 3);
            Destroy(collision.gameObject);
            if (PlayerPrefs.GetString("SoundOn") == "True")
                PlayAudioClip(explosionSound, transform.position, 1f);
        }
    }

    /// <summary>
    /// Builds a throwaway audio object at the impact point so the sound keeps playing after the
    /// shell is hidden; a null clip would fail when clip.length is read.
    /// </summary>
    public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject audioObject = new GameObject("One shot audio");
        audioObject.transform.position = position;
        AudioSource audioSource = audioObject.AddComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.volume = volume;
        // Within 50 units the 3D source plays at full volume before distance attenuation begins.
        audioSource.minDistance = 50;
        audioSource.Play();
        // This also plays the clip through the shell's own audio component at volume scale 2,
        // alongside the new source.
        audio.PlayOneShot(clip, 2);
        // Removal is timed to the clip's length, so the temporary object lasts exactly as long as
        // one play of the clip.
        Destroy(audioObject, clip.length);
        // Callers in OnCollisionEnter ignore the returned source.
        return audioSource;
    }
}
