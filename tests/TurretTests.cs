/*
 * Checks how the turret picks a target, turns and fires, by placing the first traffic car at
 * chosen points and letting the scene run. CarBesideTheTurret opens a game, waits for the first
 * car, moves it and runs on until the turret's first lock has run out. Each test therefore reads
 * the turret's state after it has picked again.
 */
using UnityEngine;
using Xunit;

public class TurretTests : Player
{
	/// <summary>A game whose first car, once the turret's first lock runs out, stands where the test puts it.</summary>
	static GameObject CarBesideTheTurret(out gamelogic gl, float x, float y)
	{
		gl = StartGame();
		Play("");
		var car = gl.cars[0];
		car.transform.position = new Vector3(x, y, 0);
		Play("60");
		return car;
	}

	static turret turret { get { return GameObject.Find("turret").GetComponent<turret>(); } }

	[Fact]
	public void ATurretLocksOnACarTurnsTowardItAndFiresWhenAimedAndInRange()
	{
		gamelogic gl;
		// At (1.5, 6) the car is in range and aimed at: the turret turns to 20–33 degrees, and
		// both the turret flame and the car's blast show.
		var car = CarBesideTheTurret(out gl, 1.5f, 6);
		Assert.Same(car, turret.target);
		Assert.InRange(turret.transform.eulerAngles.z, 20, 33);
		Assert.True(GameObject.Find("turretFlame(Clone)").renderer.enabled);
		Assert.True(car.GetComponent<CarBehaviour>().carsPSturretFlameBlast.renderer.enabled);
	}

	[Theory]
	[InlineData(3.5f, 10)]
	[InlineData(3.5f, 3.5f)]
	public void ATurretDoesNotFireBeyondItsRangeOrAtACarWithinItsLockDistance(float x, float y)
	{
		gamelogic gl;
		var car = CarBesideTheTurret(out gl, x, y);
		Assert.False(GameObject.Find("turretFlame(Clone)"));
		Assert.False(car.GetComponent<CarBehaviour>().carsPSturretFlameBlast.renderer.enabled);
	}

	[Fact]
	public void ATurretTakesThePlayerWhenItsPickIsTooClose()
	{
		gamelogic gl;
		// At (3.5, 2.5) the car is too close, so the turret targets the player instead.
		CarBesideTheTurret(out gl, 3.5f, 2.5f);
		Assert.Same(gl.player, turret.target);
	}

	[Fact]
	public void ACopiedEffectRemovesItselfAfterItsDelayAndTheTemplateStays()
	{
		// A crash spawns a copy of the crash blast effect; a later run removes the copy while
		// psCrashBlast itself remains.
		var gl = StartGame();
		Play("150");
		gl.cars[0].transform.position = gl.player.transform.position;
		Play("");
		Assert.True(GameObject.Find("psCrashBlast(Clone)"));
		Play("55");
		Assert.False(GameObject.Find("psCrashBlast(Clone)"));
		Assert.True(GameObject.Find("psCrashBlast"));
	}
}
