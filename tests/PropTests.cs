/*
 * Tests drive several prop components: each test starts Game.Play, builds objects with Scenes.Add
 * or Scenes.Make, then advances time with Engine.Run or sends messages directly. The assertions
 * check active state, global shader keywords and rigidbody velocities.
 */
using UnityEngine;
using Xunit;

public class PropTests
{
    [Fact]
    public void DisableMeHidesAfterEachEnableOrDestroys()
    {
        DisableMe hide = null, destroy = null;
        Game.Play(() =>
        {
            (hide = Scenes.Add<DisableMe>("Hide")).time = 1;
            (destroy = Scenes.Add<DisableMe>("Destroy")).time = 2;
            destroy.destroy = true;
        });
        // At 1.1 s, hide has passed its time of 1, but destroy has not reached its time of 2.
        Engine.Run(1.1f);
        Assert.False(hide.gameObject.activeSelf);
        // Re-enabling restarts hide's countdown. It must still be active 0.8 s later and hidden
        // after 1.1 s in total.
        hide.gameObject.SetActive(true);
        Engine.Run(0.8f);
        // At 1.9 s in total, destroy still exists. At 2.2 s, Unity's overloaded equality reports
        // the destroyed component as null.
        Assert.True(hide.gameObject.activeSelf && destroy != null);
        Engine.Run(0.3f);
        Assert.False(hide.gameObject.activeSelf);
        Assert.True(destroy == null);
    }

    [Fact]
    public void DialogReturnsToItsOriginWhenShownAndHides()
    {
        Game.Play(() => { });
        var dialog = Scenes.Make("Dialog", null, false);
        var rect = dialog.AddComponent<RectTransform>();
        var animation = dialog.AddComponent<DialogAnimation>();
        // Offsetting the rect to (300, 40) gives activation a visible position to reset to the
        // origin.
        rect.localPosition = new Vector3(300, 40, 0);
        dialog.SetActive(true);
        Assert.Equal(new Vector3(0, 0, 0), rect.localPosition);
        animation.hideObject();
        Assert.False(dialog.activeSelf);
    }

    [Fact]
    public void WaterDisplacementSwitchesTheShaderKeywords()
    {
        Game.Play(() => { });
        var water = Scenes.Add<WaterBase>("Water");
        var displace = water.gameObject.AddComponent<Displace>();
        // Adding Displace enables the ON keyword and disables OFF. Disabling the component swaps
        // them back.
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON") && !Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        displace.enabled = false;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF") && !Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        var gerstner = water.gameObject.AddComponent<GerstnerDisplace>();
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        // Deactivating the water object returns the keywords to OFF, even with GerstnerDisplace
        // attached.
        water.gameObject.SetActive(false);
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
    }

    [Fact]
    public void PhysicsPropsPushTheirBodies()
    {
        Game.Play(() => { });
        Rigidbody Body(string name) => Scenes.Add<Rigidbody>(name);
        var debris = Body("Debris");
        debris.gameObject.AddComponent<Randomness>();
        debris.transform.position = new Vector3(50, 0, 0);
        var balloon = Body("Balloon");
        balloon.gameObject.AddComponent<reversegravity>();
        var drone = Body("TestDrone");
        drone.useGravity = false;
        drone.gameObject.AddComponent<testdrone>().On_Hit_Bullet();
        Engine.Run(Engine.FrameTime);
        // After one frame, debris placed at x = 50 must be moving, with no positive x or y
        // velocity.
        Assert.True(debris.velocity.magnitude > 0 && debris.velocity.x <= 0 && debris.velocity.y <= 0);
        Assert.Equal(Vector3.up, balloon.velocity);
        Assert.True(drone.useGravity);

        var push = Scenes.Add<test>("Pusher");
        push.otherObj = Scenes.Make("Goal");
        push.otherObj.transform.position = new Vector3(0, 0, 3);
        var sphere = Body("Sphere");
        sphere.gameObject.tag = "sphere";
        // SendMessage calls the trigger handler directly. The sphere tagged "sphere" is expected
        // to get velocity (0, 0, 500) toward the goal at z = 3.
        push.SendMessage("OnTriggerEnter", sphere.gameObject.AddComponent<SphereCollider>());
        Assert.Equal(new Vector3(0, 0, 500), sphere.velocity);
        var rock = Body("Rock");
        // The untagged rock must keep zero velocity.
        push.SendMessage("OnTriggerEnter", rock.gameObject.AddComponent<SphereCollider>());
        Assert.Equal(new Vector3(), rock.velocity);

        var spheres = Scenes.Add<spheresActivation>("Spheres");
        spheres.spheres = new[] { Scenes.Make("Next1", null, false), Scenes.Make("Next2", null, false) };
        // The first trigger exit activates only the first sphere. Two more exits leave the second
        // one active.
        spheres.SendMessage("OnTriggerExit", rock.GetComponent<SphereCollider>());
        Assert.True(spheres.spheres[0].activeSelf && !spheres.spheres[1].activeSelf);
        spheres.SendMessage("OnTriggerExit", rock.GetComponent<SphereCollider>());
        spheres.SendMessage("OnTriggerExit", rock.GetComponent<SphereCollider>());
        Assert.True(spheres.spheres[1].activeSelf);
    }
}
