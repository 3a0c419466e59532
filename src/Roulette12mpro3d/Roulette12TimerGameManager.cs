// The base of Roulette12TimerGameLogic: SpAm18TimerGameManager has its exact shape (fields, betInfo of 3 arguments, abstract members).
public abstract class Roulette12TimerGameManager : SpAm18TimerGameManager {
}
