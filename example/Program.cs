// Prints the LED count, then turns each LED given on and off.
LEDs.LEDs leds = new LEDs.LEDs();
System.Console.WriteLine("LEDs: " + leds.GetLedsCount());
foreach (string arg in args) {
    int ledID = int.Parse(arg);
    leds.ActivateLed(ledID);
    leds.DeActivateLed(ledID);
}
