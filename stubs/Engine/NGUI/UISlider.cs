// Stand-in for NGUI's UISlider (NGUI plug-in): a progress bar that can be dragged; the stand-in holds its value.
public class UISlider : UIProgressBar
{
}
