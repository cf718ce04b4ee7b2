/*
 * Checks a running office match: spawns, split-screen cameras and the HUD, stick movement and aim,
 * dashing, firing and reloading each weapon, lives passing on hits, respawning and traps. The
 * helpers read the spawn positions, compare vectors within a tolerance, set a player's aim stick
 * and give the aim time to turn, and hand a player a weapon by cloning matching pick-ups from the
 * collectible pool onto it. Every player starts with 2 lives, so a hit shows as the victim
 * dropping to 1 and the shooter rising to 3.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OfficeTests
{
    static Vector3[] Spawns()
    {
        // Positions of SpawningManager's points in list order; the tests expect player N on the
        // Nth one.
        return System.Array.ConvertAll(SpawningManager.INSTANCE.mPoints.ToArray(), p => p.transform.position);
    }

    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.05f)
    {
        // Compares by distance rather than exact equality because moved and followed positions are
        // floats; the failure message carries both vectors.
        Assert.True((expected - actual).magnitude < tolerance, expected + " expected, got " + actual);
    }

    // The pick-up that the office's pool holds for this weapon, laid where the player stands.
    static T PickUp<T>(Player player) where T : Weapon
    {
        // Every pool entry is cast to WeaponCollectible, so a pick-up of any other kind throws;
        // each one holding a T is cloned onto the player, who holds the weapon two frames later.
        foreach (Collectible pickup in CollectibleSpawningManager.INSTANCE.mCollectiblesPool)
        {
            if (((WeaponCollectible)pickup).mWeapon is T)
                Object.Instantiate(pickup).transform.position = player.transform.position;
        }
        Play.Do("wait 0.04");
        return (T)player.mWeaponMan.mCurrentWeapon;
    }

    static void Aim(int id, float x, float y)
    {
        // HR and VR set the player's aim, and the 0.6-second wait gives it time to turn.
        Play.Do("axis p" + id + "HR " + x, "axis p" + id + "VR " + y, "wait 0.6");
    }

    [Fact]
    public void TheOfficeOpensWithACameraAndAHudSlotPerPlayer()
    {
        Play.Office(2);
        Vector3[] spawns = Spawns();
        Near(spawns[0], Play.P(1).transform.position);
        Near(spawns[1], Play.P(2).transform.position);

        // With two players the screen splits in halves: the second camera takes the right half and
        // follows player 2 from 10 units back.
        CameraBehaviour[] cameras = Object.FindObjectsOfType<CameraBehaviour>();
        Assert.Equal(2, cameras.Length);
        Assert.Equal(new Rect(0.5f, 0, 0.5f, 1), cameras[1].GetComponent<Camera>().rect);
        Assert.Equal(Play.P(2).transform, cameras[1].GetComponent<FollowObject>().mTransformToFollow);
        Near(Play.P(2).transform.position, cameras[1].transform.position + new Vector3(0, 0, 10));
        // Its light texture width is 128 scaled by 8/9, 113.78, truncated to 113.
        Assert.Equal((int)(128 * 8 / 9f), cameras[1].GetComponent<LightShader_script>().mat.GetTexture("_LightTex").width);

        // Only joined players' HUD slots show, at 6 ammo and 2 lives; the boss gauge is absent
        // with two players, and every collectible point starts filled.
        HUDPlayer[] huds = Object.FindObjectsOfType<PlayerHudManager>()[0].mPlayersHUD;
        Assert.True(huds[1].gameObject.activeSelf && !huds[2].gameObject.activeSelf);
        Assert.Equal("6", huds[1].mAmoText.text);
        Assert.Equal("2", huds[1].mLivesText.text);
        Assert.Empty(Object.FindObjectsOfType<UpdateJaugeBossState>());
        foreach (CollectibleSpawnPoint point in CollectibleSpawningManager.INSTANCE.mPoints)
            Assert.Equal(point.transform.position, point.mCurrentCollectible.transform.position);
    }

    [Fact]
    public void ThreePlayersSplitTheScreenInQuartersAndSeeTheBossGauge()
    {
        // Three players get quarter viewports, the third in the bottom-left at orthographic size
        // 1.05, and the boss gauge appears.
        Play.Office(3);
        CameraBehaviour[] cameras = Object.FindObjectsOfType<CameraBehaviour>();
        Assert.Equal(new Rect(0, 0, 0.5f, 0.5f), cameras[2].GetComponent<Camera>().rect);
        Assert.Equal(1.05f, cameras[2].GetComponent<Camera>().orthographicSize);
        Assert.Single(Object.FindObjectsOfType<UpdateJaugeBossState>());
        Near(Spawns()[2], Play.P(3).transform.position);
    }

    [Fact]
    public void TheSticksMoveAndAimAndTheSpritesFaceTheAim()
    {
        Play.Office(2);
        Player player = Play.P(1);
        PlayerDisplayManager display = player.GetComponent<PlayerDisplayManager>();
        Vector3 start = player.transform.position;
        // Half a second of the left stick to the right moves the player more than 1.5 units;
        // aiming up-left turns the model's up to (-0.707, 0.707), the normalised (-1, 1), and the
        // running sprite shows.
        Play.Do("axis p1H 1", "axis p1HR -1", "axis p1VR 1", "wait 0.5");
        Assert.True(player.transform.position.x > start.x + 1.5f);
        Near(new Vector3(-0.707f, 0.707f, 0), player.mModel.up);
        Assert.True(display.m_SpriteRuning.activeSelf && !display.m_SpriteIdle.activeSelf);
        Assert.Equal(1, display.m_SpriteRuning.transform.localScale.x);
        Transform gun = player.mWeaponMan.mCurrentWeapon.transform;
        // The MirrorSprite under the gun has y scale -1 while aiming left and 1 while aiming
        // right.
        Transform mirror = System.Array.Find(Object.FindObjectsOfType<MirrorSprite>(), m => m.transform.parent == gun).transform;
        Assert.Equal(-1, mirror.localScale.y);

        // With the left stick released the idle sprite shows, with x scale -1 for this aim.
        Play.Do("axis p1H 0", "axis p1HR 1", "axis p1VR -1", "wait 0.5");
        Assert.True(display.m_SpriteIdle.activeSelf && !display.m_SpriteRuning.activeSelf);
        Assert.Equal(-1, display.m_SpriteIdle.transform.localScale.x);
        Assert.Equal(1, mirror.localScale.y);
    }

    [Fact]
    public void ADashGoesFastAlongTheStickWhileInvincibleThenRecovers()
    {
        Play.Office(2);
        Player player = Play.P(1);
        float start = player.transform.position.y;
        // Within 0.1 seconds the player is dashing and invincible with the main sprite hidden, is
        // more than 2 units up by 0.2, and has both flags cleared by 0.6.
        Play.Do("axis p1V 1", "press p1BL", "wait 0.1");
        Assert.True(player.mDash.mIsDashing && player.m_PlayerLife.mIsInvincible);
        Assert.False(player.GetComponent<PlayerDisplayManager>().m_MainSpriteContainer.activeSelf);
        Play.Do("wait 0.1");
        Assert.True(player.transform.position.y > start + 2);
        Play.Do("wait 0.4");
        Assert.False(player.mDash.mIsDashing || player.m_PlayerLife.mIsInvincible);
    }

    [Fact]
    public void FiringEmptiesTheLoaderAndBReloadsFromTheStockWithTheGauge()
    {
        Play.Office(2);
        Player player = Play.P(1);
        Weapon gun = player.mWeaponMan.mCurrentWeapon;
        // Held fire aimed up: the first bullet leaves 5 in the loader, travels straight up at 8
        // units per second and starts above the player.
        Aim(1, 0, 1);
        Play.Do("hold p1BR", "wait 0.1");
        BaseBullet bullet = Object.FindObjectsOfType<BaseBullet>()[0];
        Assert.Equal(5, gun.mLoaderBulletNumber);
        Near(new Vector3(0, 8, 0), bullet.GetComponent<Rigidbody2D>().velocity);
        Assert.True(bullet.transform.position.y > player.transform.position.y);
        // About 1.3 seconds of holding empties all 6 and shows the reload prompt.
        Play.Do("wait 1.2", "release p1BR", "wait 0.02");
        Assert.Equal(0, gun.mLoaderBulletNumber);
        Assert.True(player.m_ButonReload.activeSelf);

        UpdateJaugeReload gauge = Object.FindObjectsOfType<UpdateJaugeReload>()[0];
        // Halfway through the reload the gauge bar is about half scaled; by 1.1 seconds the loader
        // holds 6 and the stock 24, the starting 30 minus the 6 moved.
        Play.Do("press p1B", "wait 0.5");
        Assert.True(gun.mIsReloading && gauge.m_ItemToDisable.activeSelf && !player.m_ButonReload.activeSelf);
        Assert.InRange(gauge.m_BarToScale.localScale.x, 0.4f, 0.6f);
        Play.Do("wait 0.6");
        Assert.Equal(6, gun.mLoaderBulletNumber);
        Assert.Equal(24, gun.mStockBulletNumber);
        Assert.False(gauge.m_ItemToDisable.activeSelf);
        Assert.Equal("6", Object.FindObjectsOfType<PlayerHudManager>()[0].mPlayersHUD[0].mAmoText.text);
    }

    [Fact]
    public void TheShotgunFiresASpreadAndKicksBack()
    {
        Play.Office(2);
        Player player = Play.P(1);
        // The shotgun is parented to the weapon attachment, and no pick-up is left where the
        // player stands.
        Shotgun shotgun = PickUp<Shotgun>(player);
        Assert.Same(player.m_WeaponAttachement, shotgun.transform.parent);
        Assert.DoesNotContain(Object.FindObjectsOfType<WeaponCollectible>(), c => c.transform.position.x == player.transform.position.x);
        Aim(1, 0, 1);
        // One press fires three bullets fanned to either side of the upward aim, more than 0.3
        // units apart; it leaves 1 in the loader and activates the velocity overrider, the
        // kickback.
        Play.Do("press p1BR", "wait 0.1");
        BaseBullet[] bullets = Object.FindObjectsOfType<BaseBullet>();
        Assert.Equal(3, bullets.Length);
        Assert.True(bullets[0].transform.up.x > 0.1f && bullets[2].transform.up.x < -0.1f);
        Assert.True(bullets[0].transform.position.x - bullets[2].transform.position.x > 0.3f);
        Assert.Equal(1, shotgun.mLoaderBulletNumber);
        Assert.True(player.mVelocityOverrider.isActive());
    }

    [Fact]
    public void TheLasergunBeamHurtsWhileHeldStopsOnReleaseAndReloads()
    {
        Play.Office(2);
        // The aim is set before the pick-up; holding fire enables the beam's damage zone, which
        // moves a life from player 2 to player 1 within 0.1 seconds.
        Aim(1, 1, 0);
        Lasergun laser = PickUp<Lasergun>(Play.P(1));
        Play.Do("hold p1BR", "wait 0.1");
        Assert.True(laser.mDamageZone.enabled);
        Assert.Equal(1, Play.P(2).m_PlayerLife.m_Lifes);
        Assert.Equal(3, Play.P(1).m_PlayerLife.m_Lifes);

        // Release disables the zone; a reload is finished within 1.6 seconds, with 20 in the
        // loader.
        Play.Do("release p1BR", "wait 0.02");
        Assert.False(laser.mDamageZone.enabled);
        Play.Do("press p1B", "wait 1.6");
        Assert.False(laser.mIsReloading);
        Assert.Equal(20, laser.mLoaderBulletNumber);
    }

    [Fact]
    public void LaserGun2FiresABeamThatHurts()
    {
        Play.Office(2);
        // Player 2 aims left, at player 1, whom the beam kills for one life.
        Aim(2, -1, 0);
        PickUp<LaserGun2>(Play.P(2));
        Play.Do("hold p2BR", "wait 0.1");
        Assert.Equal(1, Play.P(1).m_PlayerLife.m_Lifes);
        Assert.False(Play.P(1).m_PlayerLife.mIsAlive);
    }

    [Fact]
    public void TheMegaphoneCallsTheBossInAtOnce()
    {
        Play.Office(2);
        Megaphone megaphone = PickUp<Megaphone>(Play.P(1));
        // A loader of 2 and a fire rate of 1 show that one press calls the boss in at once and
        // holding fire for 0.12 seconds spends only one shot.
        megaphone.mLoaderBulletNumber = 2;
        megaphone.mFireRate = 1;
        Play.Do("hold p1BR", "wait 0.02");
        Assert.Equal(Boss.State.ENTERING, Boss.INSTANCE.GetState());
        Play.Do("wait 0.1");
        Assert.Equal(1, megaphone.mLoaderBulletNumber);
    }

    [Fact]
    public void AHitMovesALifeFromTheVictimToTheShooterWhoRespawnsBlinking()
    {
        Play.Office(2);
        Player shooter = Play.P(1), victim = Play.P(2);
        // Half a second of fire aimed right at player 2 costs the victim a life and gives the
        // shooter one.
        Aim(1, 1, 0);
        Play.Do("hold p1BR", "wait 0.5", "release p1BR");
        Assert.Equal(3, shooter.m_PlayerLife.m_Lifes);
        Assert.Equal(1, victim.m_PlayerLife.m_Lifes);
        Assert.False(victim.m_PlayerLife.mIsAlive);
        FadeAndUp[] marks = Object.FindObjectsOfType<FadeAndUp>();
        // The mark at positive x is the one over the victim, who stands to the shooter's right; it
        // takes the shooter's colour and has already risen and faded, while the other mark takes
        // the victim's colour.
        FadeAndUp minus = marks[0].transform.position.x > 0 ? marks[0] : marks[1];
        FadeAndUp plus = marks[0].transform.position.x > 0 ? marks[1] : marks[0];
        Assert.Equal(shooter.mColor.g, minus.GetComponent<SpriteRenderer>().color.g);
        Assert.Equal(victim.mColor.r, plus.GetComponent<SpriteRenderer>().color.r);
        Assert.True(minus.transform.position.y > victim.m_PointTransform.position.y);
        Assert.True(minus.GetComponent<SpriteRenderer>().color.a < 1);

        // Two seconds later the victim is back on a spawn point, alive, invincible and blinking;
        // while that lasts neither a shot nor DoDamage changes its loader or lives.
        Play.Do("wait 2");
        Assert.True(victim.m_PlayerLife.mIsAlive && victim.m_PlayerLife.mIsInvincible);
        Assert.Contains(victim.transform.position, Spawns());
        Assert.True(victim.m_PlayerLife.mBlinkers[0].enabled);
        Play.Do("press p2BR", "wait 0.04");
        Assert.Equal(6, victim.mWeaponMan.mCurrentWeapon.mLoaderBulletNumber);
        victim.m_PlayerLife.DoDamage(1);
        Assert.Equal(1, victim.m_PlayerLife.m_Lifes);
        // Two more seconds end the invincibility and the blinking, and the idle sprite is fully
        // opaque again.
        Play.Do("wait 2");
        Assert.False(victim.m_PlayerLife.mIsInvincible || victim.m_PlayerLife.mBlinkers[0].enabled);
        Assert.Equal(1, victim.GetComponent<PlayerDisplayManager>().m_SpriteIdle.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void ThePentacleTrapFiresLikeTheBoss()
    {
        Play.Office(2);
        Player player = Play.P(1);
        // Standing on the pentacle trap kills the player within two frames; the life is lost
        // without going to the other player.
        player.transform.position = Object.FindObjectsOfType<PentacleTrap>()[0].transform.position;
        Play.Do("wait 0.04");
        Assert.False(player.m_PlayerLife.mIsAlive);
        Assert.Equal(1, player.m_PlayerLife.m_Lifes);
        Assert.Equal(2, Play.P(2).m_PlayerLife.m_Lifes);
    }

    [Fact]
    public void TheAmmoCounterShowsLoadedOverSizeOfItsPlayer()
    {
        Play.Office(2);
        // A counter built by hand and bound to player 2 with setPLayer shows the loaded count over
        // the loader size, 5/6 after one shot.
        GameObject counter = new GameObject("AmmoCounter");
        UpdatePlayerAmoText ammo = counter.AddComponent<UpdatePlayerAmoText>();
        ammo.mTextView = counter.AddComponent<Text>();
        ammo.setPLayer(Play.P(2));
        Play.Do("press p2BR", "wait 0.04");
        Assert.Equal("5/6", ammo.mTextView.text);
    }
}
