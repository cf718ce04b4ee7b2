/*
 * Calls Weapon methods directly on player 1's starting gun, whose loader holds 6 and stock 30, to
 * pin down the fire rate, the one-second reload, and what a reload does when the stock runs short
 * or ammo is unlimited.
 */
using UnityEngine;
using Xunit;

public class WeaponTests
{
    [Fact]
    public void TheLoaderEmptiesAtTheFireRateAndReloadsFromTheStock()
    {
        Play.Office(2);
        Player player = Play.P(1);
        Weapon gun = player.mWeaponMan.mCurrentWeapon;
        Assert.Equal(6, gun.mLoaderBulletNumber);

        // The second Fire comes too soon after the first and fires nothing; 0.2 seconds later a
        // third does.
        gun.Fire(player);
        gun.Fire(player);
        Assert.Equal(5, gun.mLoaderBulletNumber);
        Play.Do("wait 0.2");
        gun.Fire(player);
        Assert.Equal(4, gun.mLoaderBulletNumber);

        Assert.True(gun.Reload());
        Play.Do("wait 0.5");
        Assert.InRange(gun.getReloadingProgress(), 0.45f, 0.55f);
        Assert.Equal(4, gun.mLoaderBulletNumber);
        Play.Do("wait 0.52");
        Assert.False(gun.mIsReloading);
        Assert.Equal(0, gun.getReloadingProgress());
        Assert.Equal(6, gun.mLoaderBulletNumber);
        Assert.Equal(28, gun.mStockBulletNumber);

        // With 2 loaded and 3 in stock, a reload moves only those 3, giving 5 and an empty stock,
        // so Reload then refuses; unlimited ammo lets it fill to 6.
        gun.mLoaderBulletNumber = 2;
        gun.mStockBulletNumber = 3;
        gun.Reload();
        Play.Do("wait 1.02");
        Assert.Equal(5, gun.mLoaderBulletNumber);
        Assert.Equal(0, gun.mStockBulletNumber);
        Assert.False(gun.Reload());

        gun.mHasUnlimitedAmmo = true;
        Assert.True(gun.Reload());
        Play.Do("wait 1.02");
        Assert.Equal(6, gun.mLoaderBulletNumber);
    }
}
