/*
 * Lists three kinds of terrain relief, numbered 0 to 2 in declared order.
 */
using System;

[Serializable]
public enum FeatureType {
	Mountains,
	Hills,
	Plateaus,
}
