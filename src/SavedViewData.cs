/*
 * An empty serializable class with no fields or data.
 */
using System;

[Serializable]
public class SavedViewData {
}
