namespace UIWidgets.Attributes {
	using System;

	/// <summary>
	/// Show notification in editor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EditorNotificationAttribute : Attribute {
		/// <summary>
		/// Text shown in the inspector for the marked field.
		/// </summary>
		readonly string notification;

		/// <summary>
		/// Gets the notification.
		/// </summary>
		/// <value>The notification.</value>
		public string Notification {
			get {
				return notification;
			}
		}

		/// <summary>
		/// Types of notifications.
		/// </summary>
		public enum NotificationTypes
		{
			None,
			Info,
			Warning,
			Error,
		}

		readonly NotificationTypes notificationType;

		/// <summary>
		/// Gets the type of the notification.
		/// </summary>
		/// <value>The type of the notification.</value>
		public NotificationTypes NotificationType {
			get {
				return notificationType;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIWidgets.Attributes.EditorNotificationAttribute"/> class.
		/// </summary>
		/// <param name="notification">Notification.</param>
		/// <param name="notificationType">Notification type.</param>
		public EditorNotificationAttribute(string notification, NotificationTypes notificationType = NotificationTypes.Info)
		{
			this.notification = notification;
			this.notificationType = notificationType;
		}
	}
}
