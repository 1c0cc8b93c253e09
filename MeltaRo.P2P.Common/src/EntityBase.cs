/*
 * Provides two abstract entity bases: EntityBase<TKey> with a key of any type, a creation time and
 * a soft-delete flag, and BaseModelWithChange with an int key, a creation time and a
 * change-notification event. Both stamp the time from local DateTime.Now in the constructor, so it
 * records when the object was built unless a loader sets the property afterwards.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 实体基类：主键、添加时间、逻辑删除标记
    /// </summary>
    public abstract class EntityBase<TKey>
    {
        protected EntityBase()
        {
            AddDate = DateTime.Now;
            IsDeleted = false;
        }

        /// <summary>
        /// 主键
        /// </summary>
        [Key]
        public TKey Id { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddDate { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// 带属性变更通知的实体基类：自增主键与添加时间
    /// </summary>
    [Serializable]
    public abstract class BaseModelWithChange : INotifyPropertyChanged
    {
        protected BaseModelWithChange()
        {
            AddTime = DateTime.Now;
        }

        /// <summary>
        /// NonSerialized on the event's backing field keeps subscribers out of binary
        /// serialization, so a deserialized object starts with no handlers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 主键
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying to a local first means a handler removed on another thread between the null
            // check and the call cannot cause a null invocation; the Id and AddTime setters do not
            // raise it.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
