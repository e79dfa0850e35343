namespace IS.Gantt.Controller
{
  using System;
  using System.Collections.Concurrent;

  /// <summary>
  /// Default key resolvers for DTO items
  /// </summary>
  public class ResolveKeyActions
  {
    /// <summary>
    /// Built once per instance; FillResolveKeyActions leaves an existing dictionary untouched, so
    /// entries added later by callers survive a repeat call.
    /// </summary>
    private ConcurrentDictionary<Type, Func<String, IActiveGanttLinkTarget>> m_ResolveKeyActions = null;

    /// <summary>
    /// Gets a concurrent dictionary of key resolver functions.
    /// </summary>
    public ConcurrentDictionary<Type, Func<String, IActiveGanttLinkTarget>> ResolveKeyActionsDictionary
    {
      get
      {
        return m_ResolveKeyActions;
      }
    }

    /// <summary>
    /// Context reference object
    /// </summary>
    protected IGanttModelContext m_Context;

    /// <summary>
    /// Object to be used for synchronization
    /// </summary>
    public readonly System.Object SyncObject = new System.Object();

    /// <summary>
    /// Creates a new instance of <see cref="ResolveKeyActions"/>.
    /// </summary>
    /// <param name="context"></param>
    public ResolveKeyActions(IGanttModelContext context)
    {
      m_Context = context;
      // Fill after storing the context, because every resolver lambda reads m_Context when it
      // runs, not when it is added.
      FillResolveKeyActions();
    }

    /// <summary>
    /// Fills the dictionary of resolver functions
    /// </summary>
    protected void FillResolveKeyActions()
    {
      if (m_ResolveKeyActions != null)
        return;

      m_ResolveKeyActions = new ConcurrentDictionary<Type, Func<String, IActiveGanttLinkTarget>>();
      // TaskItems
      m_ResolveKeyActions.TryAdd(typeof(TaskItem), key => m_Context.Tasks.FindItemByKey(key));

      // GroupItems
      m_ResolveKeyActions.TryAdd(typeof(GroupItem), key => m_Context.Groups.FindItemByKey(key));

      // ResourceItems
      m_ResolveKeyActions.TryAdd(typeof(ResourceItem), key => m_Context.Resources.FindItemByKey(key));

      // IExpandableItem
      m_ResolveKeyActions.TryAdd(typeof(IExpandableItem), key =>
        {
          // Groups are searched before resources, so a key present in both resolves to the group.
          GanttItem item = m_Context.Groups.FindItemByKey(key);
          if (item == null)
            item = m_Context.Resources.FindItemByKey(key);

          return item as IActiveGanttLinkTarget;
        });

      // IGanttLinkTarget
      m_ResolveKeyActions.TryAdd(typeof(IActiveGanttLinkTarget), key =>
        {
          // Lookup order is tasks, then groups, then resources; the first match wins, so duplicate
          // keys across collections resolve to the task.
          GanttItem item = m_Context.Tasks.FindItemByKey(key);
          if (item == null)
          {
            item = m_Context.Groups.FindItemByKey(key);
            if (item == null)
            {
              item = m_Context.Resources.FindItemByKey(key);
            }
          }

          return item as IActiveGanttLinkTarget;
        });

      // GanttItem
      m_ResolveKeyActions.TryAdd(typeof(GanttItem), key =>
        {
          // Same search order as the IActiveGanttLinkTarget entry; an item that is not an
          // IActiveGanttLinkTarget comes back as null even when the key was found.
          GanttItem item = m_Context.Tasks.FindItemByKey(key);
          if (item == null)
          {
            item = m_Context.Groups.FindItemByKey(key);
            if (item == null)
            {
              item = m_Context.Resources.FindItemByKey(key);
            }
          }

          return item as IActiveGanttLinkTarget;
        });
    }
  }

  /// <summary>
  /// Extension methods for <see cref="ResolveKeyActions"/>
  /// </summary>
  public static class ResolveKeyActionsExtensions
  {
    /// <summary>
    /// Resolve method for stacked requests like the resource callback
    /// </summary>
    /// <remarks>The callback method for <see cref="IResourceAllocation"/> has no access to the
    /// actual type of the live object so we provide the method and the compiler gives us the generic type
    /// </remarks>
    /// <param name="obj"></param>
    /// <param name="type"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static IActiveGanttLinkTarget Resolve(this ResolveKeyActions obj, Type type, String key)
    {
      Func<String, IActiveGanttLinkTarget> action = null;
      // Lookup is by exact type; a derived type or an unregistered interface finds no entry and
      // throws rather than falling back to a base type.
      obj.ResolveKeyActionsDictionary.TryGetValue(type, out action);
      if (action == null)
        throw new ArgumentException();
      
      // The resolver returns null for an unknown key; no exception is raised for that case.
      return action(key);
    }
  }
}
