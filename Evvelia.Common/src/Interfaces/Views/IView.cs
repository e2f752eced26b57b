/*
 * Contract for an editable entity list view, where entities are added, removed, updated, exported
 * to a path or imported from one. Change-request listeners are registered per property name, and
 * TEntity must have a public parameterless constructor.
 */
using System;
using System.Collections.ObjectModel;
using Evvelia.Common.Interfaces.Events;

namespace Evvelia.Common.Interfaces.Views
{
    public interface IView<TEntity> where TEntity : new()
    {
        #region Properties

        IViewState ViewState { get; set; }

        Collection<TEntity> Entities { get; set; }

        #endregion

        #region Event Methods

        void OnAddEntity(TEntity entity);
        void OnRemoveEntity(TEntity entity);
        void OnUpdateEntity(TEntity entity);
        void OnExportEntities(String path);
        void OnImportEntities(String path);
        void RegisterChangRequestListener<T>(string propertyName, EventHandler<ViewTriggeredEventArgs<T>> handler);
        void UnRegisterChangRequestListener<T>(string propertyName, EventHandler<ViewTriggeredEventArgs<T>> handler);

        #endregion
    }


}
