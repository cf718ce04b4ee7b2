/// <summary>
/// Enumerates four buttons, A, B, X and Y, with values 0 to 3.
/// </summary>
public enum Button
{
  A,
  B,
  X,
  Y,
  /// <summary>
  /// Its value is 4, equal to the number of buttons before it.
  /// </summary>
  COUNT
}
