/*
 * Tests the LEDs wrapper against its native driver: tests act through the wrapper, then read LED
 * state back through NLedGetDeviceInfo or change NLED_COUNT with libc setenv.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xunit;

public class LEDsTests {
    LEDs.LEDs leds = new LEDs.LEDs();

    [DllImport("coredll.dll")]
    static extern bool NLedGetDeviceInfo(short nID, int[] ledInfo);

    [DllImport("libc")]
    static extern int setenv(string name, string value, int overwrite);

    /// <summary>
    /// Puts ledID in the first slot and -1 in the second, then returns the second slot, so -1 comes
    /// back if the native call leaves it unwritten.
    /// </summary>
    static int State(int ledID) {
        int[] ledInfo = { ledID, -1 };
        NLedGetDeviceInfo(2, ledInfo);
        return ledInfo[1];
    }

    [Fact]
    public void CountsTheLeds() {
        Assert.Equal(2, leds.GetLedsCount());
    }

    [Fact]
    public void CountWithoutDriverThrowsTheDeviceError() {
        setenv("NLED_COUNT", "none", 1);
        try {
            Assert.Equal(19, Assert.Throws<Win32Exception>(() => leds.GetLedsCount()).NativeErrorCode);
        } finally {
            setenv("NLED_COUNT", "2", 1);
        }
    }

    [Fact]
    public void ActivateTurnsOnlyThatLedOn() {
        leds.ActivateLed(1);
        Assert.Equal(1, State(1));
        Assert.Equal(0, State(0));
    }

    [Fact]
    public void DeActivateTurnsTheLedOff() {
        leds.ActivateLed(0);
        leds.DeActivateLed(0);
        Assert.Equal(0, State(0));
    }
}
