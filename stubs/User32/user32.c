/* Stands in for user32.dll (the Windows host) under Mono on X11: GetAsyncKeyState, which
   003_Cherry's ZAN.isKeyDown asks whether Shift, Ctrl or Alt is held. It reads the X server's
   keymap. Cherry.dll.config maps user32.dll to this libuser32.so. */
#include <X11/Xlib.h>
#include <X11/keysym.h>

static const struct { unsigned int vk; KeySym k[2]; } keys[] = {
	{ 0x10, { XK_Shift_L, XK_Shift_R } }, { 0xA0, { XK_Shift_L } }, { 0xA1, { XK_Shift_R } },
	{ 0x11, { XK_Control_L, XK_Control_R } }, { 0xA2, { XK_Control_L } }, { 0xA3, { XK_Control_R } },
	{ 0x12, { XK_Alt_L, XK_Alt_R } }, { 0xA4, { XK_Alt_L } }, { 0xA5, { XK_Alt_R } },
};

/* 0x8000 while the virtual key vk is down, else 0 (also with no display). */
int GetAsyncKeyState(unsigned int vk)
{
	static Display *d;
	char m[32];
	if (!d && !(d = XOpenDisplay(NULL))) return 0;
	XQueryKeymap(d, m);
	for (unsigned i = 0; i < sizeof keys / sizeof *keys; i++)
		for (int j = 0; keys[i].vk == vk && j < 2; j++)
		{
			KeyCode c = keys[i].k[j] ? XKeysymToKeycode(d, keys[i].k[j]) : 0;
			if (c && m[c >> 3] & 1 << (c & 7)) return 0x8000;
		}
	return 0;
}
