/*
 * Simulates traffic lanes for the bus game. A LiveLane, once started and while closed, spawns
 * LiveCars on a random timer, and each Advance moves its cars and culls those off screen; cars are
 * also added to and removed from BusGame.instance.liveCars. LiveCars move relative to the game's
 * speed and count a pass once when they cross the bus. An explosion spreads to every car left of
 * the exploded one in the lane. WrongLane runs mirrored cars and never holds more than two.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LiveLane {
	public int index;
	public float posY;
	public FContainer container;
	public bool hasStarted;
	public List<LiveCar> cars = new List<LiveCar>();
	public bool isOpen = true;
	public bool shouldMakeCars = true;
	public float timeUntilCreate;
	public float timeUntilNextCar;
	public bool isGameOver;

	public LiveLane(int index, float posY, FContainer container) {
		this.index = index;
		this.posY = posY;
		this.container = container;
	}

	public void Start () {
		// Start works only once, and the random delay staggers lanes so they do not all spawn
		// together.
		if(hasStarted) return;
		hasStarted = true;
		timeUntilCreate = RXRandom.Range(0f, 2f); // initial delay
	}
	
	public void Advance() {
		// Spawning happens only while the lane is closed; timeUntilNextCar starts at 0, so the
		// first car comes as soon as the start delay runs out.
		if(!isOpen && hasStarted && shouldMakeCars) {
			timeUntilCreate -= Time.deltaTime;
			if(timeUntilCreate < 0) {
				timeUntilNextCar -= Time.deltaTime;
				if(timeUntilNextCar < 0) {
					// After game over, the gap between cars lengthens to 1.2 to 2 seconds.
					if(isGameOver) {
						timeUntilNextCar = RXRandom.Range(1.2f, 2f);
					} else {
						timeUntilNextCar = RXRandom.Range(0.7f, 1.9f);
					}
					CreateCar();
				}
			}
		}
		// Looping backwards lets RemoveCar drop entries without skipping any.
		for(int i = cars.Count - 1; i >= 0; i--) {
			var car = cars[i];
			car.Advance();
			if(car.x < -20 || car.x > BusConfig.WIDTH + 30) {
				RemoveCar(car);
			}
		}
	}

	public LiveCar CreateCar() {
		var car = new LiveCar(this);
		// After game over, cars start at the left edge instead of the right.
		if(isGameOver) {
			car.x = -20;
		} else {
			car.x = BusConfig.WIDTH + 20;
		}
		
		car.y = posY;
		car.speed = RXRandom.Range(.9f, 1.05f) * .9f;
		cars.Add(car);

		container.AddChild(car);
		BusGame.instance.liveCars.Add(car);
		return car;
	}
	
	public void HandleCarExplode(LiveCar explodedCar) {
		for(int i = cars.Count - 1; i >= 0; i--) {
			var car = cars[i];
			// Each car left of the exploded one explodes and repeats the sweep itself; the
			// hasExploded guard stops any car from handling it twice.
			if(car.x < explodedCar.x) {
				car.Explode();
			}
		}
		// Holds off the next spawn on this lane for two seconds after an explosion.
		timeUntilNextCar = 2;
	}

	public void RemoveCar(LiveCar car) {
		car.lane = null;
		cars.Remove(car);
		car.RemoveFromContainer();
		BusGame.instance.liveCars.Remove(car);
	}
}


public class LiveCar : FunkyEntity {
	public LiveLane lane;
	FSprite sprite;
	public float speed;
	public bool hasExploded;
	public bool hasPassed;

	public LiveCar(LiveLane lane) {
		this.lane = lane;
		
		sprite = BusGame.GetRandomCarSprite();
		AddChild(sprite);
		sprite.anchorY = 0.3f;
	}

	public void Explode() {
		if(hasExploded) return;
		hasExploded = true;
		lane.HandleCarExplode(this);
	}
	
	public override void Advance() {
		if(hasExploded) return;

		// Position changes by the difference between the car's speed and the bus game's speed, so
		// a car slower than the game drifts left.
		x += (speed - BusGame.instance.speed) * BusGame.fullDeltaTime;

		// A car counts as passed only once, when it first drifts left of the bus's left edge plus
		// 10, and never after game over.
		if(!hasPassed && x < BusConfig.BUS_LEFT_X + 10 && !lane.isGameOver) {
			hasPassed = true;
			BusGame.instance.HandleCarPassed();
			
			FXPlayer.BusPassCar();
			var star = new FSprite("Extra/Particle_Star");
			AddChild(star);
			star.color = new Color(1f, 1f, .3f, .9f);
			star.y = 10;
			star.scale = .5f;
			Go.to(star, .6f, new TweenConfig().scaleXY(1).alpha(0).y(star.y + 7).removeWhenComplete());
		}
	}
}

public class WrongLane {
	public int index;
	public float posY;
	public FContainer container;
	public List<WrongCar> cars = new List<WrongCar>();
	public float speedMultiplier = 1;

	public WrongLane(int index, float posY, FContainer container) {
		this.index = index;
		this.posY = posY;
		this.container = container;
		var car = CreateCar();
		car.x = RXRandom.Range(0f, BusConfig.WIDTH);
	}
	
	public void Advance() {
		// With no cars there is a 60% chance on each Advance to add one; with one car there is a
		// 10% chance once it is left of 70% of the width; with two cars none is added.
		if (cars.Count == 0) {
			if(RXRandom.Float() < .6f) {
				CreateCar();
			}
		} else if (cars.Count == 1) {
			var firstCar = cars[0];
			if (firstCar.x < BusConfig.WIDTH * .7f && RXRandom.Float() < .1f) {
				CreateCar();
			}
		}
		
		for (int i = cars.Count - 1; i >= 0; i--) {
			var car = cars[i];
			car.Advance();
			if (car.x < -20) {
				RemoveCar(car);
			}
		}
	}

	public WrongCar CreateCar() {
		var car = new WrongCar(this);
		cars.Add(car);
		container.AddChild(car);
		car.x = BusConfig.WIDTH + 20;
		car.y = posY;
		// The random factor is negative, so these cars drift left faster than the game speed alone
		// carries them.
		car.speed = RXRandom.Range(-.5f, -.7f) * speedMultiplier * 1.2f;
		return car;
	}
	
	public void RemoveCar(WrongCar car) {
		car.lane = null;
		cars.Remove(car);
		car.RemoveFromContainer();
	}
}

public class WrongCar : FunkyEntity {
	public WrongLane lane;
	FSprite sprite;
	public float speed;

	public WrongCar(WrongLane lane) {
		this.lane = lane;
		
		sprite = BusGame.GetRandomCarSprite();
		AddChild(sprite);
		// The sprite is mirrored so the car faces the opposite direction.
		sprite.scaleX = -1;
		sprite.anchorY = 0.3f;
	}
	public override void Advance() {
		x += (speed - BusGame.instance.speed) * BusGame.fullDeltaTime;
	}
}
