/// <summary>
/// Запись достижения на экране коллекции, открывается так же, как лучшее сокровище
/// </summary>
public class AchivInfo : BestTreasure {
}
