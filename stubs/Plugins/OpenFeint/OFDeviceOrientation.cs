// Stand-in for the OpenFeint plug-in's OpenFeint.OFDeviceOrientation (outside code, not part of this project).
namespace OpenFeint
{
	public enum OFDeviceOrientation
	{
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight
	}
}
