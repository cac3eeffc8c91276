/*
 * Window settings for the parameter window; nothing is added to WindowSettings.
 */
using System;

namespace Business.Entities
{
	[Serializable]
	public class ParameterWindowSettings : WindowSettings {}
}
