using UnityEngine;
using Xunit;

public class EnemyControllerTests
{
    static EnemyController Enemy()
    {
        Scene.Start();
        return Scene.Enemy();
    }

    static void Jumper(EnemyController enemy, int seed)
    {
        Random.InitState(seed);
        enemy.gameObject.SendMessage("OnTriggerEnter", new GameObject("Jumper") { tag = "Jumper" }.AddComponent<BoxCollider>());
    }

    [Fact]
    public void RunsAndTurnsAtAWall()
    {
        EnemyController enemy = Enemy();
        // Below lets Update run it: 2 units in one 0.1 s frame.
        enemy.GetComponent<CharacterController>().collisionFlags = CollisionFlags.Below;
        enemy.gameObject.SendMessage("Update");
        Assert.Equal(2, enemy.transform.position.x);
        enemy.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { normal = Vector3.left });
        enemy.gameObject.SendMessage("Update");
        Assert.Equal(Vector3.left, enemy.GetDirection());
        // Turned by the wall, the next frame runs it back from 2 to 0.
        Assert.Equal(0, enemy.transform.position.x);
        Assert.Equal(180, enemy.NinjaModel.rotation.eulerAngles.y);
    }

    [Fact]
    public void JumperMakesItJumpThenDoubleJumpHalfTheTime()
    {
        EnemyController enemy = Enemy();
        // Seed 1 gives no jump and seed 0 a jump; a second seed-0 Jumper gives a double jump.
        Jumper(enemy, 1);
        Assert.Null(enemy.NinjaAnimator.state);
        Jumper(enemy, 0);
        Assert.Equal("jump", enemy.NinjaAnimator.state);
        Jumper(enemy, 0);
        Assert.Equal("doublejump", enemy.NinjaAnimator.state);
    }

    [Fact]
    public void HangsFromACeilingMetWhileJumpingAndFallsWhenNoneIsAbove()
    {
        EnemyController enemy = Enemy();
        enemy.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { normal = Vector3.down });
        // A ceiling met while not jumping is ignored.
        Assert.Null(enemy.NinjaAnimator.state);
        Jumper(enemy, 0);
        enemy.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { normal = Vector3.down });
        Assert.Equal("hang", enemy.NinjaAnimator.state);

        GameObject ceiling = new GameObject("Ceiling");
        // Wide box just above, so the upward Raycast meets it; once it is destroyed, the enemy
        // falls.
        ceiling.AddComponent<BoxCollider>().size = new Vector3(100, 1, 1);
        ceiling.transform.position = new Vector3(0, 1.5f, 0);
        enemy.gameObject.SendMessage("Update");
        Assert.Equal("hang", enemy.NinjaAnimator.state);
        Object.Destroy(ceiling);
        enemy.gameObject.SendMessage("Update");
        Assert.Equal("falling", enemy.NinjaAnimator.state);
    }

    [Fact]
    public void RespawnsWhenFallenBelowMinus30()
    {
        EnemyController enemy = Enemy();
        // No run direction, so only the respawn moves it: below -30 it goes to (0, 3, 0).
        enemy.runDirection = Vector3.zero;
        enemy.transform.position = new Vector3(5, -31, 0);
        enemy.gameObject.SendMessage("Update");
        Assert.Equal(new Vector3(0, 3, 0), enemy.transform.position);
    }

    [Fact]
    public void ThrowsAStarAlongItsRunDirection()
    {
        EnemyController enemy = Enemy();
        Time.timeSinceLevelLoad = 1.5f;
        enemy.btnStar_click();
        GameObject thrown = GameObject.scene[GameObject.scene.Count - 1];
        thrown.SendMessage("Update");
        Assert.Equal(new Vector3(3, 0, 0), thrown.transform.position);
    }

    [Fact]
    public void HitOrAProjectileReachingItKillsItAndCountsTheObjectiveDown()
    {
        // Two objectives, so the two kills below leave 1, then 0.
        GameState.ObjectiveCountCurrent = 2;
        EnemyController enemy = Enemy();
        enemy.Hit(1);
        Assert.DoesNotContain(enemy.gameObject, GameObject.scene);
        Assert.Equal(1, GameState.ObjectiveCountCurrent);

        enemy = Enemy();
        // The enemy's template star, the only "Star" since Scene.Start cleared the scene.
        GameObject star = GameObject.Find("Star");
        star.SendMessage("OnTriggerEnter", enemy.GetComponent<CharacterController>());
        Assert.DoesNotContain(enemy.gameObject, GameObject.scene);
        Assert.DoesNotContain(star, GameObject.scene);
        Assert.Equal(0, GameState.ObjectiveCountCurrent);
    }
}
