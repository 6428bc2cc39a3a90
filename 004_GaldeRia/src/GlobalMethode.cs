/*
 * Converts between images and Base64 text, and holds a set of Base64-encoded image strings that
 * become Image objects only when they are used. Base64ToImage decodes one string into a new Image
 * on every call. MenuStripImageStyleSetting, for example, calls it once per dropdown item, so each
 * item gets its own Image. ImageToBase64 goes the other way, so an image saved with it can be
 * passed back through Base64ToImage. The string fields are shared mutable state: if one is
 * reassigned, every later decode of that field returns the new image.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;


namespace GaldeRia
{
    /// <summary>
    /// Has only static members, so callers reach it through the type name, as the menu strip code
    /// does with GlobalMethode.Base64ToImage.
    /// </summary>
    class GlobalMethode
    {
        /// <summary>
        /// Convert Base64 string to Image
        /// </summary>
        /// <param name="base64String">Base64 image data</param>
        public static Image Base64ToImage(string base64String)
        {
            // Throws FormatException if the text is not valid Base64 (a bad character or a wrong
            // length) and ArgumentNullException on null. There is no fallback image, so the caller
            // sees the exception.
            byte[] imageBytes = Convert.FromBase64String(base64String);
            // The stream wraps the decoded array at a fixed size, so it can never hold more than
            // the image bytes.
            MemoryStream stream = new MemoryStream(imageBytes, 0, imageBytes.Length);
            stream.Write(imageBytes, 0, imageBytes.Length);
            // The stream is not disposed because GDI+ needs the source stream to stay open for as
            // long as the returned Image lives; closing it early can make later drawing or saving
            // fail. Passing true applies any colour-management data embedded in the image. Bytes
            // that are not a readable image raise ArgumentException.
            return Image.FromStream(stream, true);
        }

        /// <summary>
        /// Convert Image to Base64 string
        /// </summary>
        /// <param name="image">Image</param>
        /// <param name="format">Image format</param>
        public static string ImageToBase64(Image image, ImageFormat format)
        {
            // The using block frees the buffer once the bytes are copied out. Unlike
            // Base64ToImage, nothing here needs the stream after the method returns.
            using (MemoryStream stream = new MemoryStream())
            {
                // The format decides the encoded bytes, so the same image gives different strings
                // for, say, ImageFormat.Png and ImageFormat.Bmp.
                image.Save(stream, format);
                // ToArray copies every written byte whatever the stream's current position is, so
                // no rewind is needed before reading.
                byte[] imageBytes = stream.ToArray();
                // Base64 turns every 3 bytes into 4 characters and pads with '='. A 10-byte buffer
                // makes ceil(10/3) = 4 groups, which is 16 characters.
                return Convert.ToBase64String(imageBytes);
            }
        }

        #region Checkboc / RadioButton Image

        // Black Checkbx Image With Light Text
        public static string TheamBlackCheckBoxTrue = "iVBORw0KGgoAAAANSUhEUgAAAAoAAAAKCAYAAACNMs+9AAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAK7AAACuwB0M+rJQAAABp0RVh0U29mdHdhcmUAUGFpbnQuTkVUIHYzLjUuMTAw9HKhAAABnklEQVQoUx3QT0iTcQDG8d8xukTYIULJgczCy5SsTYQSiWIo5JqWTWHiSI3E0LVmZK2WHlpIOt8kTMuxUFeMvabTcOAfmCWbvh6khFYjSUtSkJCBdPj60uHDc3nggUd0vJgKWZx+zLf9XGsbweIK/Ffu8FNosnNWX8qtBrcsSu0y1Z4o7sAXusYTSJOqD0la+2bQFV3lwKFMCsvaENm1Iaq8Cq7gdzzhNbqmNvCMJSlv7OBIhpaDWefJqniJOHkjzEVXBKs3RvPQDxxvf2J5HCI9O5/Dmjw0l5+Sa59Vi9cD5Fy6y5krrdi8Uep7F8gz2khL15Jf6cLgnKHgfhxhuBNBX91Opq4IvekmxdZ7HNPqOGW0UvM8TknnKheefEaYpQRNbxKY7c84nqPOHc3gxOlztAzM4o7sUjP4i8r+DUStbx3P/B69nzaxPerBYDSp6aVf2UGK/6MpuE3dyBaiZfgrUuwv75Iphld/I00v4ltOElxL8WolxcOJTR6MriO6ZUXufh+jb3qJ11EF37zCoGpgbkn9NE7w4zciK3/kfQqsAUpljfn4AAAAAElFTkSuQmCC";
        /// <summary>
        /// Pairs with the field above by name only. Both are public static fields that are not
        /// readonly, so they can be replaced at runtime, and later decodes see the new value.
        /// </summary>
        public static string TheamBlackSCheckBoxFalse = "iVBORw0KGgoAAAANSUhEUgAAAAoAAAAKCAYAAACNMs+9AAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAK7AAACuwB0M+rJQAAABp0RVh0U29mdHdhcmUAUGFpbnQuTkVUIHYzLjUuMTAw9HKhAAABl0lEQVQoUw3Nz0uTcQCA8e+/4rFu0a2C6BbkQZAMLDKpDRMMFXWkZY3JLGVui+bU0rlUNDdkezddr3PmD6aR852Ei82x1XJOw6BRYW/52tMOz+lzeIRl9N21+/bwTo0xwJ0emTrbAnX2BfSWMDdNs+i6ghmDLXJdVHXIWrlh7t+9gQ16fUmeBVM8n01hlXbonPhAtXmZK81+xCm9zPm2CI3uj3QHPtMX2sUu5+mZ+8IjT5qrve8pq5lBnDWsc+5BlBvOBA3jWVqn8xi8ezRO5tANJyl/usnphjDiwmOFS6YYtS/TNE3v0e47pMN/SIv3gPpXWSqs25xpXUFctiSpsKdo8n7FKBcxR37y5O0vTPM/aJe+cWskx0WTgqh2FdCNH2BePKI/9pehrWNelBpQjumLqrT5i1Q6PiHuekob6TvOEkykNDwZDW/2hMm0xsi2hnnpiFr3PuKhtIsxtI8r8ZuZnIpUUAkW/uDLq0xlVGxrRVpeZxGD8+nbjqBScLyJ4VqN416LM7a+xWg0ztCigjMUL1oDCf1/kh4nTBPDXzUAAAAASUVORK5CYII=";
        /// <summary>
        /// Radio button strings for the same black theme. Nothing in this class chooses between the
        /// True and False entries; the caller picks one by its name.
        /// </summary>
        public static string TheamBlackRadioButtonTrue = "iVBORw0KGgoAAAANSUhEUgAAAAsAAAALCAYAAACprHcmAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACu4AAAruAa8xaKwAAAAadEVYdFNvZnR3YXJlAFBhaW50Lk5FVCB2My41LjEwMPRyoQAAAX5JREFUKFM9UbmKQkEQHEEDlwf+gaFG/oCCIBppZGAkiAeaGb1AFJ8g4oHP+wYPvFC8QDATQUz0ezZfqO3phR1oeoau6prqFoLOYrFQarWaPZlMnoPBIAKBAMLhMFqt1rnf79tPp5MicWK1WimTyaRMYFQqFTSbTei6zrlarXKez+fa4XD4ElSwS2Cn08F+v8fxeAQVQN2w3W5RLBaRz+e/l8tlWYzH47OqqlKSCaFQCG63G5FIBO12G6VSCdFoVJJ+RCqVQjqd5g4+nw9msxkGgwEWiwV+vx+apiEejzNZxGIxFAoFZLNZ2Gw2kI3/cDgcXMtkMkgkEhC5XA7dbpclnU4njEYjg00mE7xeL3q9HhuVBGkQm80G1+sV9XodLpcLVqsVHo8Hg8EAl8sF5Is9ieFwqEvw/X7H4/HAer1Go9Hgycj37XbDaDTCbDbTBV2U6XRaliN7vV74fD4c7/cbz+eTx0dflHv4WwzJKTR4nUgsKYM6MXC32+mkxMBfqa8Rl/uabPcAAAAASUVORK5CYII=";
        public static string TheamBlackRadioButtonFalse = "iVBORw0KGgoAAAANSUhEUgAAAAsAAAALCAYAAACprHcmAAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAK7QAACu0BAohJwQAAABp0RVh0U29mdHdhcmUAUGFpbnQuTkVUIHYzLjUuMTAw9HKhAAABaElEQVQoUzVRyYoCQQyt89D/4cd48iyIC3rz5KFRbEG0XSi13fddUdxAENwQxIt+z9wH3iQZpiCkiryXl7xSis54PDYKhYIrHA7vPR4P3G43vF4vKpXKvtFouHa7ncE4NZvNjG63axMYuVwO5XIZWmvJ+Xxe8mg0sjabzZeigouB1WoV6/Ua2+0WVAB1w3K5RDqdRjKZ/J5Op7bqdDr7WCzGkrher1gsFuj3+1itVrhcLshkMvD7/Uz6UZFIBNFoVDqQnEhns1kUi0VMJhNYloVgMAifzwcVCASQSqUQj8dRr9cF+B/NZlNqpmkiFApBJRIJ1Go1OI6DXq8H27YFzHk4HEoDVmMCLyhzHo9HnM9nITCRgbfbDYfDAbSX7KRarZZm8P1+x+PxwHw+R6lUEmf4fTqd0G63mawVXYzBYGCzZa/XC5/PR+L9fuP5fIp9pMT/8PcxtIhBTmgiiSQHj8FAslCTkgB/AQkxLh2LdpvoAAAAAElFTkSuQmCC";

        #endregion Checkboc / RadioButton Image

        #region Polarized Theam Image CheckBox
        /// <summary>
        /// Checkbox strings for the Polarized theme. Each is decoded only when a caller passes it
        /// to Base64ToImage.
        /// </summary>
        public static string PolarizedCheckBoxChackedTrue = "iVBORw0KGgoAAAANSUhEUgAAAA0AAAANCAYAAABy6+R8AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsIAAA7CARUoSoAAAAAadEVYdFNvZnR3YXJlAFBhaW50Lk5FVCB2My41LjEwMPRyoQAAAfxJREFUKFM9kk1rWkEUhmfRRRdm1f/Q/+JGQdBfIAoBQRMQ6/fXRosfLSqodVFRiQZFRa9GQW9IF0IRk40RwUtAJVGp9ye8nTOQLF5mzj3Pe+bMnMvm8zmbTCbxdrsdqVar37loLXCVuH5yFbm+8fyAc1bi2VSWfzUaDdRv6ojHYrDZbDCZTB+iOB6P4aZeB+eK06n8mQ2kQbfZbMLr9cJsNsPhcMDj8XyIYvpO+WarCUka3LJer7dO/0iLBME+nw+BQAChUAiRSATRaBThcBgWiwXpdBqc/8NGd3elq6srcQIZCIjxNgnIZDLI5XJiDQaDII7zT0y+l4d0h3dDIpFAsVhErVZDq9VCpVIBY0zExN3Lcp/NZjMRUEt0AhkIGo/H6Pf7Yk+SJAlGoxGcV9njYiFMdAdqiSoSpNPpxHpxcSHa63Q6MBgMeFw8PrDl8nngdrvhdDpFklp6r67RaJBKpVAul0FtX19f43m5/MQ2GyV+y+dktVqFiQ8Rw+FQGP1+P/L5PAqFgjDwIUPZKC6mKJvobrcTBhpkNpvFaDSiQYo9vRq9bDKZxHa7haIoL2y1Wk2PxwMOhyO63a54ELqwXq+HVquF3W4XBQ5vnDkei5z/wuhfWq/Xpf1+/6Ke1YfzWf2tqurl6XSyv769ujj893z+5+L5J859Jf4/HQ23uEBWFf0AAAAASUVORK5CYII=";
        public static string PolarizedCheckBoxUnChackedFalse = "iVBORw0KGgoAAAANSUhEUgAAAA0AAAANCAIAAAD9iXMrAAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwQAADsEBuJFr7QAAABp0RVh0U29mdHdhcmUAUGFpbnQuTkVUIHYzLjUuMTAw9HKhAAABUUlEQVQoU22RPWvCUBSGz6/sL5A4OcTBIVX8XCIIDsbFucFGE0TEIoKm7SIholMaAskUh2SIf6EPDTr1cLmcvO9zzzn3Rs7++XA4rFart/8CHRdGjq5rWdZ8/q7req1We3kE+XCoo+Mej65stx+2bTebzUqloqrq6yPIUdBtx4aRzWYzHo+RAFqtVrvd7na7/X5/MBj0ej1FUXBhZLfb1et1TgNh0B1jMplMp1P2TqeDCyOu6zJSCY1Go9lsZpqm4zjcgJ0cF0ZOpxMZ7agEhLff7z+/iG92clwYuV4uZMxEO05joPq+z1uwl1Wul6sEwY+maY1Gg2koRo0SKtdiscANgkDiOOGFqtUqHDPR7gl5nsfFcWEkSeI0TYF4WMMwnvWWyyUQOm6SJBKGYZ5nWZav12tu8/wf5CjoWZ7DCF2iKLrdbkVxf6ziL/gs0HFhfgEZC0eTpQ4MpQAAAABJRU5ErkJggg==";

        #endregion Polarized Theam Image CheckBox

        #region Polarized Theam Image RadioButton
        /// <summary>
        /// Radio button counterparts of the Polarized checkbox strings above. They follow the same
        /// True/False naming, and the choice between them is again left to the caller.
        /// </summary>
        public static string PolarizedRadioTrue = "iVBORw0KGgoAAAANSUhEUgAAAA0AAAANCAIAAAD9iXMrAAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwQAADsEBuJFr7QAAABp0RVh0U29mdHdhcmUAUGFpbnQuTkVUIHYzLjUuMTAw9HKhAAABcklEQVQoUz1RPWvCUBR9/8oxjm5OMXUx4AeIY1wiOomrjhUy2IoSLBIXccjHkKSIEisJpqQKcbEZEsH+hp74xJvL5eSck5t37yP7rz1N0zRXq9V8PpdlGRUYzFMlQI7jqKo6m33ck8YDg4cKT+rTDUNRFqO3UbPZzOfzmUwGFRiMslB0XU996/V6uVxOp9NyucyyrCAIoihWKpVisQgGPFR4iGXbmqa12+1CoTCZTC6XC7Rut9vpdKrVKnhVU23LJrb9aVoWx3H4EUwIwzAGg0Eul4P7heMwDXqR7QbPlslmxVYLnaiJ+iRJYphsKm82xHVdz3V5vlSr1dDgaYKv3+/zJf6uu8T/9oPgBzIonAkyjffxGDOBD4LA931yOBzOYYglYcxGo9Hr9WhLHBcn2Tm7MDzDk+7vdDpFUeR53utwWK/X0QwVGEwU/UJ97Bnv+CiO4+R6RaIkSQqSOAEP9eGjl3g8HrEUyLe/GxzAYJ73+w83ukuCdGCXBgAAAABJRU5ErkJggg==";
        public static string PolarizedRadioFalse = "iVBORw0KGgoAAAANSUhEUgAAAA0AAAANCAIAAAD9iXMrAAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwQAADsEBuJFr7QAAABp0RVh0U29mdHdhcmUAUGFpbnQuTkVUIHYzLjUuMTAw9HKhAAABc0lEQVQoUz2RzWrCUBCF857qC4iCYERdqZCi4MYfcOFKBcUiEURdJFGIKWLwh4gpqYJubBaJYJ+hX1TMHYbDOefO3JkIu+3uGbquT6fTwWDQ6/XIYJi3KoDW67WiKP3+5yOe3wvDo+IJfNpsJsvDTqcjSR+xWCwUCpHBMPJQ1jQt8C2Xy/F4TIVMNhuNRlOpVC6Xy2Qy8XgcBh4Vj7AwDFVVy+Uypnw+TxlwpVKp1WqiKIIVVTEWhmAYX/pikUgk0ul0sVis1+utVosyjNJoNOCZhlqCueKY4XBYkiRM3W53MpnM53Nk+sAH8molWJa1tyxRTNKUSpjowIyb9WY0GolJ8aFbgv1tO85Ps9nkNbSj0nMRRLVahXccx7Zt4XA4XM7n7XZbKpUKhQKbM02TGTHB4D6fL3iC/Z1OJ9d1udRqt9lIJBIhg2Fc9xf1tef9fs8lz/P8240g+X4AfM+HR335nq85Ho/X6xX5/nfHAYZ5/99/WGBgrePNW08AAAAASUVORK5CYII=";

        #endregion Polarized Theam Image RadioButton

        #region Polarized Theam Image MenuStrip

        //Menu Dropdown Item
        public static string PolarizedDropDownMenuitems = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAAbCAIAAAAyOnIjAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsIAAA7CARUoSoAAAAAadEVYdFNvZnR3YXJlAFBhaW50Lk5FVCB2My41LjEwMPRyoQAAAA9JREFUGFdj0MttY6ATBgBlcB58JODyvwAAAABJRU5ErkJggg==";

        /// <summary>
        /// These two sit in the menu strip region but are still plain strings. How they are used is
        /// decided entirely by whoever passes them to Base64ToImage.
        /// </summary>
        public static string xTheam3RadioButtonTrue = "iVBORw0KGgoAAAANSUhEUgAAAAsAAAALCAYAAACprHcmAAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwQAADsEBuJFr7QAAABp0RVh0U29mdHdhcmUAUGFpbnQuTkVUIHYzLjUuMTAw9HKhAAABcElEQVQoUx2KO0uCYQCF3x+g0M9oDxrbXRqioSAIQ6ghIqqlaMj8PlNfJbSbkqlfGgVdrCGwIehikYp007QMxQqSLjSGLSfOOz08zzmi8PAidN+GOZpIecPGIbz+LWgypkiPJFLSIeMm/oTdFTPNug3d6UvgKlfE728TzeafIp2du8NjmMRCaE9OTC8jf13Ge+MHldoXCk/finR27ouhpBSaZx1yPo5isYajszpckQoG7PeKdHbu/AnroIbk/jHOL8uYCz+iw5ZFa1dakc7OnT9h6R5FOp3DyUUFI54S2vuzaOvLKNLZufMnrEMaUkfnyOSfsbhZRe9UEZaRW0U6O3f+hOY24PPHUSpVcZp5Q3jvFfZQTZHOzp0/sRDclWOTfqQv8qjX31GpfqLw+KVIZ+fOn7C7I6aZuTV9fCqAldVt3NyV0Wh8KNLZZ1xrzllP1CzuH+rCIWPmQHDHq0sDtmEdnT3jivSl1WQgGD1o4e8f52dYJKx21JYAAAAASUVORK5CYII=";
        public static string xTheam3RadioButtonFalse = "iVBORw0KGgoAAAANSUhEUgAAAAsAAAALCAYAAACprHcmAAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwQAADsEBuJFr7QAAABp0RVh0U29mdHdhcmUAUGFpbnQuTkVUIHYzLjUuMTAw9HKhAAABTElEQVQoU3WQz0sCQRzF557+Z106BR0jCIoOEVSHIqJdTXdXxJRoI1tXpYvSxaiDdBFUarf8tf4gsR9gtiKd1ctrvnOIoBp4PN77PJhhmNN6Y5Jieoz0tXJmXkE7uoCsGcIpG+mbwEEwMcPo0FBWTTkQTuHOcjAeTzCdToVT5v2E831ZTXpY7PRS2d47xmOljdHoE4OBi35/IJwy9cRpx3xqAqFICk+dHpxGB/VqEzUucsrUE6cdW1yRkMvdwrqvoly0uawfskVPnHZsdn4d5ZKFB7vyr4jTji2tSsjnC2g6La72H2oJTjv+ZgPhaBLdbg/PvZdfop447fhvZNXNnQiKJRvv/Bfcj+G3KFNPPKpnFebXEl4pGJe3diPQ4xnUGm247lA4Zeo59/k0w8vqzVcmK+ee6ElG8fOrltckzC1sCKcc07PqYcj00u4LmPdnNaIQZEcAAAAASUVORK5CYII=";

        #endregion Polarized Theam Image MenuStrip
    }
}
