namespace IS.Gantt.CommandApi
{
    using System;

    using System.Collections.Generic;
    using System.Linq;

    using IS.Gantt.Calendars;
    using IS.Foundation;

    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Builds outgoing change sets from a model's Modified flags and removed-key lists, and applies
    /// incoming change sets or full data back onto a model. Each apply method leaves Modified set
    /// on the applied items only in the server context, and builds notifications only in the client
    /// context.
    /// </summary>
    public static class UpdateProjectExtensions
    {
        /// <summary>
        /// Constructs an instance of <see cref="ChangedGlobalData"/> from the provided project model.
        /// </summary>
        /// <param name="model">The project model instance to analyze and extract global data.</param>
        /// <returns>
        /// A <see cref="ChangedGlobalData"/> instance containing the modified global data and the keys of removed items.
        /// </returns>
        public static ChangedGlobalData GetGlobalDataUpdates(this IGanttModelContext model)
        {
            // Collections with no modified items stay unset on the result rather than becoming
            // empty lists, so the receiver's IsNullOrEmpty checks skip them.
            var result = new ChangedGlobalData();
            // Removed keys from all four global collections go into one flat array with no type
            // tag. For example, two removed resources and one removed calendar give an array of
            // three keys.
            var removedKeys = new List<string>();

            // Unlike GetLocalDataUpdates, this method has no null check on model, so a null model
            // throws here.
            var resources = model.Resources.Where(t => t.Modified).ToList();
            if (resources.Count > 0)
            {
                result.Resources = resources;
            }
            // ReSharper disable once PossibleNullReferenceException : To skip the analyzer
            if (!model.Resources.ItemKeysRemoved.IsNullOrEmpty())
            {
                removedKeys.AddRange(model.Resources.ItemKeysRemoved);
            }

            var skills = model.Skills.Where(t => t.Modified).ToList();
            if (skills.Count > 0)
            {
                result.Skills = skills;
            }
            // ReSharper disable once PossibleNullReferenceException : To skip the analyzer
            if (!model.Skills.ItemKeysRemoved.IsNullOrEmpty())
            {
                removedKeys.AddRange(model.Skills.ItemKeysRemoved);
            }

            // Calendars and format styles are stored as object lists because on the receiving side
            // they may arrive either as typed items or as raw JToken values.
            var calendars = model.CalendarList.Where(t => t.Modified).Cast<object>().ToList();
            if (calendars.Count > 0)
            {
                result.Calendars = calendars;
            }
            // ReSharper disable once PossibleNullReferenceException : To skip the analyzer
            if (!model.CalendarList.ItemKeysRemoved.IsNullOrEmpty())
            {
                removedKeys.AddRange(model.CalendarList.ItemKeysRemoved);
            }

            var formatStyles = model.FormatStyleTemplates.Where(t => t.Modified).Cast<Object>().ToList();
            if (formatStyles.Count > 0)
            {
                result.FormatStyles = formatStyles;
            }
            // ReSharper disable once PossibleNullReferenceException : To skip the analyzer
            if (!model.FormatStyleTemplates.ItemKeysRemoved.IsNullOrEmpty())
            {
                removedKeys.AddRange(model.FormatStyleTemplates.ItemKeysRemoved);
            }

            // RemovedKeys is always assigned, even when it is empty, so callers can read it
            // without a null check.
            result.RemovedKeys = removedKeys.ToArray();
            return result;
        }

        /// <summary>
        /// Retrieves the updated local data from the specified project model.
        /// </summary>
        /// <remarks>
        /// This method collects modified tasks, groups, and baselines by examining their
        /// <see cref="IS.Foundation.FoundationItem.Modified"/> property.  Additionally, it identifies removed
        /// items by their keys and includes them in the <see cref="ChangedLocalData.RemovedKeys"/> property.
        /// </remarks>
        /// <param name="model">The project model containing tasks, groups, and baselines to analyze.</param>
        /// <returns>
        /// A <see cref="ChangedLocalData"/> instance containing the updated tasks, groups, baselines, and removed item keys
        /// from the specified project model. If no modified items or removed keys are found, the returned instance will
        /// contain no changed items and an empty array for removed keys.
        /// </returns>
        public static ChangedLocalData GetLocalDataUpdates(this IGanttModelContext model)
        {
            // A null model gives an empty result with RemovedKeys still null, because the
            // assignment at the end is never reached.
            var result = new ChangedLocalData();
            if (model == null)
            {
                return result;
            }

            var removedKeys = new List<string>();

            var tasks = model.Tasks.Where(t => t.Modified).ToList();
            if (tasks.Count > 0)
            {
                result.Tasks = tasks;
            }
            // ReSharper disable once PossibleNullReferenceException : To skip the analyzer
            if (!model.Tasks.ItemKeysRemoved.IsNullOrEmpty())
            {
                removedKeys.AddRange(model.Tasks.ItemKeysRemoved);
            }

            var groups = model.Groups.Where(t => t.Modified).ToList();
            if (groups.Count > 0)
            {
                result.Groups = groups;
            }
            // ReSharper disable once PossibleNullReferenceException : To skip the analyzer
            if (!model.Groups.ItemKeysRemoved.IsNullOrEmpty())
            {
                removedKeys.AddRange(model.Groups.ItemKeysRemoved);
            }

            var baselines = model.ProjectBaselines.Where(t => t.Modified).ToList();
            if (baselines.Count > 0)
            {
                result.Baselines = baselines;
            }
            // ReSharper disable once PossibleNullReferenceException : To skip the analyzer
            if (!model.ProjectBaselines.ItemKeysRemoved.IsNullOrEmpty())
            {
                removedKeys.AddRange(model.ProjectBaselines.ItemKeysRemoved);
            }

            // When the model is not null, RemovedKeys is an empty array rather than null if
            // nothing was removed.
            result.RemovedKeys = removedKeys.ToArray();
            return result;
        }

        /// <summary>
        /// Updates the specified model with global data changes and returns notifications about the modifications.
        /// </summary>
        /// <remarks>This method processes changes to skills, calendars, format styles, and resources based on the
        /// provided <paramref name="executionContext"/>.  If <paramref name="executionContext"/> is <see
        /// cref="ExecutionContexts.Client"/>, the  method generates notifications for the changes. Otherwise, notifications
        /// are not created.</remarks>
        /// <param name="update">The changes to apply to the model. If <see langword="null"/>, no updates are performed, and <see
        /// langword="null"/> is returned.</param>
        /// <param name="model">The model to be updated. This parameter cannot be <see langword="null"/> and must support modifications.</param>
        /// <param name="executionContext">The context in which the update is executed. If set to <see cref="ExecutionContexts.Client"/>,  change
        /// notifications are generated. Otherwise, no notifications are created.</param>
        /// <returns>An array of <see cref="NotificationDataItem"/> objects representing the changes made to the model, or  <see
        /// langword="null"/> if <paramref name="update"/> is <see langword="null"/>.</returns>
        public static NotificationDataItem[] UpdatedModel(this ChangedGlobalData update, IGanttModelContext model, ExecutionContexts executionContext)
        {
            if (update == null)
            {
                return null;
            }

            // addedKeys and NDI are only created in the client context. Every later NDI.Add is
            // guarded by a client check, and any change to those guards would hit a null list on
            // the server.
            HashSet<string> addedKeys = null;
            if (executionContext == ExecutionContexts.Client)
            {
                // AddedKeys lets an item that already exists locally still be reported as Added.
                // This covers the case where the item was inserted on this side before the update
                // arrived.
                addedKeys = update.AddedKeys.ToHashSet();
            }

            List<NotificationDataItem> NDI = null;
            if (executionContext == ExecutionContexts.Client)
            {
                NDI = new List<NotificationDataItem>();
            }

            // Updating Skills
            if (!update.Skills.IsNullOrEmpty())
            {
                update.Skills.ForEach(
                    t =>
                    {
                        SkillItem sourceSkill = model.Skills.FindItemByKey(t.Key);

                        if (sourceSkill == null)
                        {
                            model.Skills.Add(t);
                        }
                        else
                        {
                            // CopyTo writes the incoming values into the existing instance, so
                            // references other model items hold to that instance stay valid. The
                            // incoming object itself is not inserted.
                            t.CopyTo(sourceSkill, sourceSkill.ModelContext);
                        }
                        // The incoming object is flagged Modified only on the server. When CopyTo
                        // is used, this flag is set on the incoming object, not on the model's
                        // copy.
                        t.Modified = executionContext == ExecutionContexts.Server;
                    });
            }
            // Removals are processed after additions and updates for the same type. If a key is
            // both updated and removed in one change set, the removal wins.
            if (!update.RemovedItems.IsNullOrEmpty())
            {
                update.RemovedItems.Where(item => item.ItemType == "SkillItem")
                    .ForEach(item =>
                    {
                        SkillItem sourceSkill = model.Skills.FindItemByKey(item.Key);
                        if (sourceSkill != null)
                        {
                            // A removal for a key the model does not have is ignored, but on the
                            // client it still produces a Deleted notification.
                            model.Skills.Remove(item.Key);
                        }
                        if (executionContext == ExecutionContexts.Client) // Change tracking must be done in client, server would include too much data
                        {
                            // Skill changes only produce notifications for deletions; added and
                            // modified skills are applied without any.
                            NDI.Add(new NotificationDataItem { ChangeType = NotificationDataItem.ChangeTypes.Deleted, ItemType = item.ItemType, ItemKey = item.Key, ItemName = item.Text });
                        }
                    });
            }

            // Updating calendars
            if (!update.Calendars.IsNullOrEmpty())
            {
                foreach (var oneCalendar in update.Calendars)
                {
                    // ResourceCalendar is tested before Calendar so that the more specific type is
                    // matched first. The two branches then run the same steps.
                    if (oneCalendar is ResourceCalendar)
                    {
                        Calendar updatedCalendar = oneCalendar as ResourceCalendar;
                        if (updatedCalendar != null)
                        {
                            var sourceCalendar = model.CalendarList.FindItemByKey(updatedCalendar.Key);
                            if (sourceCalendar == null)
                            {
                                model.CalendarList.Add(updatedCalendar);
                            }
                            else
                            {
                                updatedCalendar.CopyTo(sourceCalendar, sourceCalendar.ModelContext);
                            }
                            updatedCalendar.Modified = executionContext == ExecutionContexts.Server;
                        }
                    }
                    else if (oneCalendar is Calendar)
                    {
                        Calendar updatedCalendar = oneCalendar as Calendar;
                        if (updatedCalendar != null)
                        {
                            var sourceCalendar = model.CalendarList.FindItemByKey(updatedCalendar.Key);
                            if (sourceCalendar == null)
                            {
                                model.CalendarList.Add(updatedCalendar);
                            }
                            else
                            {
                                updatedCalendar.CopyTo(sourceCalendar, sourceCalendar.ModelContext);
                            }
                            updatedCalendar.Modified = executionContext == ExecutionContexts.Server;
                        }
                    }
                    else if (oneCalendar is JToken)
                    {
                        JToken updatedCalendarJson = oneCalendar as JToken;
                        // Typed calendars may reach this point as raw JSON. The "$type" value
                        // decides which class they are deserialized into, and any other or missing
                        // type falls back to plain Calendar.
                        string type = updatedCalendarJson.Value<string>("$type");
                        if (type == "ResourceCalendar")
                        {
                            var updatedCalendar = JsonGanttSerializer.DeserializeFromJsonGantt<ResourceCalendar>(updatedCalendarJson.ToString());
                            if (updatedCalendar != null)
                            {
                                var sourceCalendar = model.CalendarList.FindItemByKey(updatedCalendar.Key);
                                if (sourceCalendar == null)
                                {
                                    model.CalendarList.Add(updatedCalendar);
                                }
                                else
                                {
                                    updatedCalendar.CopyTo(sourceCalendar, sourceCalendar.ModelContext);
                                }
                                updatedCalendar.Modified = executionContext == ExecutionContexts.Server;
                            }
                        }
                        else
                        {
                            var updatedCalendar = JsonGanttSerializer.DeserializeFromJsonGantt<Calendar>(updatedCalendarJson.ToString());
                            if (updatedCalendar != null)
                            {
                                var sourceCalendar = model.CalendarList.FindItemByKey(updatedCalendar.Key);
                                if (sourceCalendar == null)
                                {
                                    model.CalendarList.Add(updatedCalendar);
                                }
                                else
                                {
                                    updatedCalendar.CopyTo(sourceCalendar, sourceCalendar.ModelContext);
                                }
                                updatedCalendar.Modified = executionContext == ExecutionContexts.Server;
                            }
                        }
                    }
                }
            }
            if (!update.RemovedItems.IsNullOrEmpty())
            {
                // Removed entries of both calendar types are deleted here, but only those of type
                // "Calendar" produce a notification on the client.
                update.RemovedItems.Where(item => item.ItemType == "Calendar" || item.ItemType == "ResourceCalendar")
                    .ForEach(item =>
                    {
                        IGanttCalendar sourceCalendar = model.CalendarList.FindItemByKey(item.Key);
                        if (sourceCalendar != null)
                        {
                            model.CalendarList.Remove(item.Key);
                        }
                        if (executionContext == ExecutionContexts.Client && item.ItemType == "Calendar") // Change tracking must be done in client, server would include too much data
                        {
                            NDI.Add(new NotificationDataItem { ChangeType = NotificationDataItem.ChangeTypes.Deleted, ItemType = item.ItemType, ItemKey = item.Key, ItemName = item.Text });
                        }
                    });
            }

            // Updating resources
            if (!update.Resources.IsNullOrEmpty())
            {
                update.Resources.ForEach(
                    t =>
                    {
                        ResourceItem sourceResource = model.Resources.FindItemByKey(t.Key);
                        // The notification is created before the model is changed, because the
                        // Added or Modified choice depends on whether the key was already in the
                        // model.
                        if (executionContext == ExecutionContexts.Client) // Change tracking must be done in client, server would include too much data
                        {
                            if (sourceResource == null || (addedKeys != null && addedKeys.Contains(t.Key)))
                            {
                                NDI.Add(new NotificationDataItem(t, NotificationDataItem.ChangeTypes.Added));
                            }
                            else
                            {
                                NDI.Add(new NotificationDataItem(t, NotificationDataItem.ChangeTypes.Modified));
                            }
                        }

                        if (sourceResource == null)
                        {
                            model.Resources.Add(t);
                        }
                        else
                        {
                            t.CopyTo(sourceResource, sourceResource.ModelContext);
                        }
                        t.Modified = executionContext == ExecutionContexts.Server;
                    });
            }
            if (!update.RemovedItems.IsNullOrEmpty())
            {
                update.RemovedItems.Where(item => item.ItemType == "ResourceItem")
                    .ForEach(item =>
                    {
                        ResourceItem sourceResource = model.Resources.FindItemByKey(item.Key);
                        if (sourceResource != null)
                        {
                            model.Resources.Remove(item.Key);
                        }
                        if (executionContext == ExecutionContexts.Client) // Change tracking must be done in client, server would include too much data
                        {
                            NDI.Add(new NotificationDataItem { ChangeType = NotificationDataItem.ChangeTypes.Deleted, ItemType = item.ItemType, ItemKey = item.Key, ItemName = item.Text });
                        }
                    });
            }

            // Updating format styles
            if (!update.FormatStyles.IsNullOrEmpty())
            {
                foreach (var oneStyle in update.FormatStyles)
                {
                    // An item that is neither a FormatStyleBase nor a JToken is skipped without
                    // any notice.
                    if (oneStyle is FormatStyleBase)
                    {
                        var updatedFormatStyle = oneStyle as FormatStyleBase;
                        if (updatedFormatStyle != null)
                        {
                            var barStyle = updatedFormatStyle as BarFormatStyle;
                            if (barStyle != null)
                            {
                                // Reading Font forces its lazy value to load before the style is
                                // copied into or added to the model.
                                var font = barStyle.ForegroundStyle.Font;// force evaluation of lazy
                            }

                            var sourceFormatStyle = model.FormatStyleTemplates.FindItemByKey(updatedFormatStyle.Key);
                            if (sourceFormatStyle == null)
                            {
                                model.FormatStyleTemplates.Add(updatedFormatStyle);
                            }
                            else
                            {
                                updatedFormatStyle.CopyTo(sourceFormatStyle, sourceFormatStyle.ModelContext);
                            }
                            updatedFormatStyle.Modified = executionContext == ExecutionContexts.Server;
                        }
                    }
                    else if (oneStyle is JToken)
                    {
                        JToken updatedFormatStyleJson = oneStyle as JToken;
                        string type = updatedFormatStyleJson.Value<string>("$type");
                        // JSON styles without "$type", or with a type name that cannot be resolved
                        // or that does not yield a FormatStyleBase, are dropped without notice.
                        // Unlike calendars, there is no fallback type.
                        if (!string.IsNullOrEmpty(type))
                        {
                            Type styleType = JsonGanttSerializer.ResolveType(type);
                            FormatStyleBase updatedFormatStyle;
                            if (styleType != null && (updatedFormatStyle = JsonGanttSerializer.DeserializeFromJsonGantt(updatedFormatStyleJson.ToString(), styleType) as FormatStyleBase) != null)
                            {
                                var sourceFormatStyle = model.FormatStyleTemplates.FindItemByKey(updatedFormatStyle.Key);
                                if (sourceFormatStyle == null)
                                {
                                    model.FormatStyleTemplates.Add(updatedFormatStyle);
                                }
                                else
                                {
                                    updatedFormatStyle.CopyTo(sourceFormatStyle, sourceFormatStyle.ModelContext);
                                }
                                updatedFormatStyle.Modified = executionContext == ExecutionContexts.Server;
                            }
                        }
                    }
                }
            }
            if (!update.RemovedItems.IsNullOrEmpty())
            {
                update.RemovedItems.Where(item => item.ItemType == "FormatStyle")
                    .ForEach(item =>
                    {
                        IFormatStyle sourceFormatStyle = model.FormatStyleTemplates.FindItemByKey(item.Key);
                        if (sourceFormatStyle != null)
                        {
                            model.FormatStyleTemplates.Remove(item.Key);
                        }
                        if (executionContext == ExecutionContexts.Client) // Change tracking must be done in client, server would include too much data
                        {
                            NDI.Add(new NotificationDataItem { ChangeType = NotificationDataItem.ChangeTypes.Deleted, ItemType = item.ItemType, ItemKey = item.Key, ItemName = item.Text });
                        }
                    });
            }
                    
            return NDI != null ? NDI.ToArray() : null;
        }

        /// <summary>
        /// Updates the specified model with global project data, including resources, skills, calendars, and format styles.
        /// </summary>
        /// <remarks>This method clears existing data in the specified model, detaches its collections from their model context, and
        /// populates the model  with the provided global and local data. It supports various data types, including resource calendars,
        /// calendars, and format styles,  and ensures proper deserialization of JSON-based updates. Errors during loading are logged.
        /// After the update, the model's state is finalized  using the provided ending options.</remarks>
        /// <param name="model">The target model to be updated. This parameter cannot be <see langword="null"/>.</param>
        /// <param name="global">The global project data containing resources, skills, calendars, and format styles to be applied to the model.</param>
        /// <param name="local">The local project data containing tasks, groups, and baselines to be applied to the model.</param>
        /// <param name="settings">The project settings to be copied into the model's project configuration.</param>
        /// <param name="executionContext">The context in which the update operation is executed, determining whether a notification array is returned.</param>
        /// <returns>An array of <see cref="NotificationDataItem"/> objects in the client context, otherwise <see langword="null"/>.</returns>
        /// <exception cref="Exception">Thrown if <paramref name="model"/> is <see langword="null"/>.</exception>
        public static NotificationDataItem[] UpdatedModel(this IGanttModelContext model, FullGlobalData global, FullLocalData local, ProjectSettings settings, ExecutionContexts executionContext)
        {
            // On the client an empty array is returned; a full reload never produces individual
            // notifications.
            List<NotificationDataItem> result = null;
            if (executionContext == ExecutionContexts.Client)
            {
                result = new List<NotificationDataItem>();
            }

            // The result list is created before this check, but the throw means it is never
            // returned for a null model.
            if (model == null)
            {
                throw new Exception("Model must not be null");
            }

            try
            {
                // BeginLoadData and the EndLoadData call in finally bracket the whole reload.
                // EndLoadData resets the Modified state and clears history, so the reload is not
                // recorded as user changes.
                model.BeginLoadData(false);

                model.Resources.Clear();
                model.Skills.Clear();
                // Calendars and format styles are disposed as they are cleared. Objects that still
                // hold the old instances must not use them afterwards.
                model.FormatStyleTemplates.CleanUpAndDisposeItems = true;
                model.FormatStyleTemplates.Clear();
                model.CalendarList.CleanUpAndDisposeItems = true;
                model.CalendarList.Clear();
                model.Tasks.Clear();
                model.Groups.Clear();
                model.ProjectBaselines.Clear();

                // Each collection is detached from its context before the new items are added.
                // This order matters, so these assignments must stay after the clears and before
                // the AddRange calls.
                model.FormatStyleTemplates.ModelContext = null;
                model.CalendarList.ModelContext = null;
                model.Skills.ModelContext = null;

                model.Resources.ModelContext = null;
                model.Tasks.ModelContext = null;
                model.Groups.ModelContext = null;

                model.ProjectBaselines.ModelContext = null;

                // global and local are not null-checked. A null value throws, is logged in the
                // catch, and leaves a partly loaded model that EndLoadData still finalizes.
                model.Resources.AddRange(global.Resources);
                model.Skills.AddRange(global.Skills);
                if (!global.Calendars.IsNullOrEmpty())
                {
                    foreach (var item in global.Calendars)
                    {
                        if (item is ResourceCalendar)
                        {
                            model.CalendarList.Add(item as ResourceCalendar);
                        }
                        else if (item is Calendar)
                        {
                            model.CalendarList.Add(item as Calendar);
                        }
                        else if (item is JToken)
                        {
                            JToken updatedCalendarJson = item as JToken;
                            string type = updatedCalendarJson.Value<string>("$type");
                            if (type == "ResourceCalendar")
                            {
                                var updatedCalendar = JsonGanttSerializer.DeserializeFromJsonGantt<ResourceCalendar>(updatedCalendarJson.ToString());
                                if (updatedCalendar != null)
                                {
                                    // JSON calendars use AddOrUpdate, while typed ones use Add, so
                                    // a duplicate key from JSON replaces the earlier entry instead
                                    // of being added twice.
                                    model.CalendarList.AddOrUpdate(updatedCalendar);
                                }
                            }
                            else
                            {
                                var updatedCalendar = JsonGanttSerializer.DeserializeFromJsonGantt<Calendar>(updatedCalendarJson.ToString());
                                if (updatedCalendar != null)
                                {
                                    model.CalendarList.AddOrUpdate(updatedCalendar);
                                }
                            }
                        }
                    }
                }
                if (!global.FormatStyles.IsNullOrEmpty())
                {
                    foreach (var item in global.FormatStyles)
                    {
                        if (item is FormatStyleBase)
                        {
                            var updatedFormatStyle = item as FormatStyleBase;
                            if (updatedFormatStyle != null)
                            {
                                model.FormatStyleTemplates.AddOrUpdate(updatedFormatStyle);
                            }
                        }
                        else if (item is JToken)
                        {
                            JToken updatedFormatStyleJson = item as JToken;
                            string type = updatedFormatStyleJson.Value<string>("$type");
                            if (!string.IsNullOrEmpty(type))
                            {
                                Type styleType = JsonGanttSerializer.ResolveType(type);
                                FormatStyleBase updatedFormatStyle;
                                if (styleType != null && (updatedFormatStyle = JsonGanttSerializer.DeserializeFromJsonGantt(updatedFormatStyleJson.ToString(), styleType) as FormatStyleBase) != null)
                                {
                                    model.FormatStyleTemplates.AddOrUpdate(updatedFormatStyle);
                                }
                            }
                        }
                    }
                }

                // Local items are added after all global data, so calendars, resources and styles
                // already exist when tasks and groups are inserted.
                model.Tasks.AddRange(local.Tasks);
                model.Groups.AddRange(local.Groups);
                model.ProjectBaselines.AddRange(local.Baselines);

                // settings is applied last, inside the try block. A failure here is logged and not
                // rethrown.
                settings.CopyTo(model.Project);
            }
            catch (Exception exc)
            {
                // Exceptions are swallowed after logging, so the caller cannot tell a failed
                // reload from a successful one.
                IS.Foundation.Logging.LogError(exc);
            }
            finally
            {
                // FixConsistency and FinalizeProjectSettings run even after an exception, on
                // whatever data was loaded up to that point.
                model.EndLoadData(EndLoadDataOptions.FinalizeProjectSettings | EndLoadDataOptions.ResetModifiedState | EndLoadDataOptions.ClearHistory | EndLoadDataOptions.FixConsistency);
            }

            return result != null ? result.ToArray() : null;
        }

        /// <summary>
        /// Updates the local data of the specified model with new tasks, groups, and baselines, and optionally records
        /// notifications about the changes.
        /// </summary>
        /// <remarks>When <paramref name="executionContext"/> is set to <see
        /// cref="ExecutionContexts.Client"/>,  this method records notifications for changes, including additions,
        /// modifications, and deletions. Notifications are not  recorded for other execution contexts.</remarks>
        /// <param name="update">The updated local data containing tasks, groups, and baselines to be applied to the model.  If <see
        /// langword="null"/>, no updates are performed and <see langword="null"/> is returned.</param>
        /// <param name="model">The model to be updated. This parameter cannot be <see langword="null"/> and must support modification of its
        /// local data.</param>
        /// <param name="executionContext">The context in which the update is executed. If set to <see cref="ExecutionContexts.Client"/>, change
        /// notifications are recorded; otherwise, no notifications are recorded.</param>
        /// <returns>An array of <see cref="NotificationDataItem"/> objects representing the changes made during the update,  or
        /// <see langword="null"/> if the <paramref name="update"/> parameter is <see langword="null"/>.</returns>
        public static NotificationDataItem[] UpdatedModel(this ChangedLocalData update, IGanttModelContext model, ExecutionContexts executionContext)
        {
            if (update == null)
            {
                return null;
            }

            HashSet<string> addedKeys = null;
            if (executionContext == ExecutionContexts.Client)
            {
                addedKeys = update.AddedKeys.ToHashSet();
            }

            List<NotificationDataItem> NDI = null;
            if (executionContext == ExecutionContexts.Client)
            {
                NDI = new List<NotificationDataItem>();
            }

            // Updating Tasks
            if (!update.Tasks.IsNullOrEmpty())
            {
                update.Tasks.ForEach(
                    t =>
                    {
                        TaskItem sourceTask = model.Tasks.FindItemByKey(t.Key);
                        if (executionContext == ExecutionContexts.Client) // Change tracking must be done in client, server would include too much data
                        {
                            // A task whose key is listed in AddedKeys is reported as Added even if
                            // it already exists; the status and progress checks are skipped in
                            // that case.
                            if (sourceTask == null || (addedKeys != null && addedKeys.Contains(t.Key)))
                            {
                                NDI.Add(new NotificationDataItem(t, NotificationDataItem.ChangeTypes.Added));
                            }
                            else
                            {
                                NotificationDataItem ndi;
                                // Only one notification is made per task. A status change takes
                                // precedence over a progress change, so when both change, the
                                // progress change is not reported.
                                if (t.Status != sourceTask.Status)
                                {
                                    ndi = new NotificationDataItem(t, NotificationDataItem.ChangeTypes.StatusChange);
                                    ndi.PreviousValue =sourceTask.Status;
                                    ndi.NewValue = t.Status;
                                    ndi.ModifiedProperty = nameof(TaskItem.Status);
                                }
                                else if(t.PercentDone != sourceTask.PercentDone)
                                {
                                    ndi = new NotificationDataItem(t, NotificationDataItem.ChangeTypes.ProgressChange);
                                    ndi.PreviousValue = sourceTask.PercentDone;
                                    ndi.NewValue = t.PercentDone;
                                    ndi.ModifiedProperty = nameof(TaskItem.PercentDone);
                                }
                                else 
                                {
                                    ndi = new NotificationDataItem(t, NotificationDataItem.ChangeTypes.Modified);
                                }
                                NDI.Add(ndi);
                            }
                        }

                        if (sourceTask == null)
                        {
                            model.Tasks.Add(t);
                        }
                        else
                        {
                            t.CopyTo(sourceTask, sourceTask.ModelContext);
                            // SayModified is called only on the existing task after CopyTo, to
                            // mark the model's own instance as changed. Newly added tasks do not
                            // get this call.
                            sourceTask.SayModified();
                        }
                        t.Modified = executionContext == ExecutionContexts.Server;
                    });
            }
            if (!update.RemovedItems.IsNullOrEmpty())
            {
                update.RemovedItems.Where(item => item.ItemType == "TaskItem")
                    .ForEach(item =>
                    {
                        TaskItem sourceTask = model.Tasks.FindItemByKey(item.Key);
                        if (sourceTask != null)
                        {
                            model.Tasks.Remove(item.Key);
                        }
                        if (executionContext == ExecutionContexts.Client) // Change tracking must be done in client, server would include too much data
                        {
                            NDI.Add(new NotificationDataItem { ChangeType = NotificationDataItem.ChangeTypes.Deleted, ItemType = item.ItemType, ItemKey = item.Key, ItemName = item.Text });
                        }
                    });
            }

            // Updating Groups
            if (!update.Groups.IsNullOrEmpty())
            {
                update.Groups.ForEach(
                    t =>
                    {
                        GroupItem sourceGroup = model.Groups.FindItemByKey(t.Key);
                        if (executionContext == ExecutionContexts.Client) // Change tracking must be done in client, server would include too much data
                        {
                            // Groups and baselines produce notifications only when added or
                            // deleted; updates to existing ones are applied without notification.
                            if (sourceGroup == null || (addedKeys != null && addedKeys.Contains(t.Key)))
                            {
                                NDI.Add(new NotificationDataItem(t, NotificationDataItem.ChangeTypes.Added));
                            }
                        }

                        if (sourceGroup == null)
                        {
                            model.Groups.Add(t);
                        }
                        else
                        {
                            t.CopyTo(sourceGroup, sourceGroup.ModelContext);
                        }
                        t.Modified = executionContext == ExecutionContexts.Server;
                    });
            }
            if (!update.RemovedItems.IsNullOrEmpty())
            {
                update.RemovedItems.Where(item => item.ItemType == "GroupItem")
                    .ForEach(item =>
                    {
                        GroupItem sourceGroup = model.Groups.FindItemByKey(item.Key);
                        if (sourceGroup != null)
                        {
                            model.Groups.Remove(item.Key);
                        }
                        if (executionContext == ExecutionContexts.Client) // Change tracking must be done in client, server would include too much data
                        {
                            NDI.Add(new NotificationDataItem { ChangeType = NotificationDataItem.ChangeTypes.Deleted, ItemType = item.ItemType, ItemKey = item.Key, ItemName = item.Text });
                        }
                    });
            }

            // Updating Baselines
            if (!update.Baselines.IsNullOrEmpty())
            {
                update.Baselines.ForEach(
                    t =>
                    {
                        ProjectBaseline sourceBaseline = model.ProjectBaselines.FindItemByKey(t.Key);
                        if (executionContext == ExecutionContexts.Client) // Change tracking must be done in client, server would include too much data
                        {
                            if (sourceBaseline == null || (addedKeys != null && addedKeys.Contains(t.Key)))
                            {
                                // Baselines are reported with the item type "Baseline", which
                                // matches the ItemType used to filter removed baselines below.
                                NDI.Add(new NotificationDataItem("Baseline", t.Text, t.Key, NotificationDataItem.ChangeTypes.Added));
                            }
                        }

                        if (sourceBaseline == null)
                        {
                            model.ProjectBaselines.Add(t);
                        }
                        else
                        {
                            t.CopyTo(sourceBaseline, sourceBaseline.ModelContext);
                        }
                        t.Modified = executionContext == ExecutionContexts.Server;
                    });
            }
            if (!update.RemovedItems.IsNullOrEmpty())
            {
                update.RemovedItems.Where(item => item.ItemType == "Baseline")
                    .ForEach(item =>
                    {
                        ProjectBaseline sourceBaseline = model.ProjectBaselines.FindItemByKey(item.Key);
                        if (sourceBaseline != null)
                        {
                            model.ProjectBaselines.Remove(item.Key);
                        }
                        if (executionContext == ExecutionContexts.Client) // Change tracking must be done in client, server would include too much data
                        {
                            NDI.Add(new NotificationDataItem { ChangeType = NotificationDataItem.ChangeTypes.Deleted, ItemType = item.ItemType, ItemKey = item.Key, ItemName = item.Text });
                        }
                    });
            }

            return NDI != null ? NDI.ToArray() : null;
        }
    }
}
