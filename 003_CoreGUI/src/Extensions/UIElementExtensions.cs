using System.Reflection;
using System.Windows;

namespace Core.GUI.Extensions
{
  public static class UIElementExtensions
  {
    /// <summary>
    /// Reads WPF's non-public handler store through reflection, so it depends on WPF internal
    /// member names. An element that never had handlers has no store, and nothing is done.
    /// </summary>
    public static void RemoveRoutedEventHandlers(this UIElement element, RoutedEvent routedEvent)
    {
      // Get the EventHandlersStore instance which holds event handlers for the specified element.
      // The EventHandlersStore class is declared as internal.
      var eventHandlersStoreProperty = typeof(UIElement).GetProperty("EventHandlersStore", BindingFlags.Instance | BindingFlags.NonPublic);

      object? eventHandlersStore = eventHandlersStoreProperty.GetValue(element, null);
      if (eventHandlersStore is not null)
      {
        // Invoke the GetRoutedEventHandlers method on the EventHandlersStore instance
        // for getting an array of the subscribed event handlers.
        var getRoutedEventHandlers = eventHandlersStore.GetType().GetMethod(
                                          "GetRoutedEventHandlers", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        var routedEventHandlers = (RoutedEventHandlerInfo[])getRoutedEventHandlers.Invoke(
                                        eventHandlersStore, new object[] { routedEvent });

        // Iteratively remove all routed event handlers from the element.
        if (routedEventHandlers is not null && routedEventHandlers.Length > 0)
        {
          foreach (var routedEventHandler in routedEventHandlers)
          {
            // Each handler is removed from the element itself, whatever code attached it.
            element.RemoveHandler(routedEvent, routedEventHandler.Handler);
          }
        }
      }
    }

  }
}
