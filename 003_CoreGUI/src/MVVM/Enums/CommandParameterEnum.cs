/*
 * Three command parameter values: Search, Remove and SearchAll.
 */
namespace Core.GUI.MVVM.Enums
{
  public enum CommandParameterEnum
  {
    Search,
    Remove,
    SearchAll
  }
}
