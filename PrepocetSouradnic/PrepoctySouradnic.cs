using System;
using System.Collections.Generic;

namespace PrepocetSouradnic
{
    public static class PrepoctySouradnic
    {
       //<summary>
       //Převodní metoda převádí text na double 
       //</summary>
       //<param name = "souradnice">Souradnice zapsaná jako text</param>
       //<returns>Double hodnota souradnice</returns>
        public static double StringToDouble(string souradnice)
        {
            //znaménko platí pro celou souřadnici, i pro minuty a sekundy
            double znamenko = souradnice.StartsWith("-") ? -1 : 1;
            //z pozice 0 až po°,pak převede text na double
            double uhelStupne = double.Parse(souradnice.Substring(0, souradnice.IndexOf('°')));
            //odstraní text
            souradnice = souradnice.Remove(0, souradnice.IndexOf('°') + 1);
            //z pozice 0 až po' , pak převede text na double
            double min = double.Parse(souradnice.Substring(0, souradnice.IndexOf('\'')));
            //odstraní text
            souradnice = souradnice.Remove(0, souradnice.IndexOf('\'') + 1);
            //zbylý text na double
            double sec = double.Parse(souradnice);
            //celé to převede na stupně
            return znamenko * (Math.Abs(uhelStupne) + (min / 60) + (sec / 3600));


        }

        //<summary>
        //Převodní metoda převádí Stupně na text
        //</summary>
        //<param name = "x">Souradnice zapsaná jako double hodnota</param>
        //<returns>Text souradnice</returns>
        public static string PrevodNaString(double x)
        {
            string znamenko;
            //pokud je x>=0 tak bude znamenko + tzn.prazdny string ""
            if (x >= 0)
                znamenko = "";
            else znamenko = "-";
            //převede na kladné číslo
            x = Math.Abs(x);
            //zaokrouhlí na stupně
            double stupne = Math.Floor(x);
            //vypočíta minuty a zaokrouhlí
            double minuty = Math.Floor(60 * (x - stupne));
            // vypočíta sekundy
            double sekundy = 3600 * (x - stupne - (minuty / 60));

            return znamenko + stupne + ":" + minuty + ":" + sekundy;


        }
        //<summary>
        //Převodní metoda převádí Stupně na text , při zápisu používá o " ' , výsledkem jsou desetiná místa
        //</summary>
        //<param name = "x">Souradnice zapsaná jako double hodnota</param>
        //<param name = "presnost">Určí desetiná místa</param>
        //<returns>Text souradnice</returns>
        public static string PrevodNaString2(double x, int presnost)
        {
            string znamenko;
            // význam  viz. u metody PrevodNaString
            if (x >= 0)
                znamenko = "";
            else znamenko = "-";
            x = Math.Abs(x);
            double stupne = Math.Floor(x);
            double minuty = Math.Floor(60 * (x - stupne));
            double sekundy = 3600 * (x - stupne - (minuty / 60));
            //pokud se má aplikovat presnost
            if (presnost != -1)
                sekundy = Math.Round(sekundy, presnost);

            // No seconds mark is appended, which matches the input format of StringToDouble.
            return znamenko + stupne + "°" + minuty + "'" + sekundy;


        }
        //<summary>
        //Převádí stupně na radiány
        //</summary>
        //<param name = "uhelStupne">Souradnice zapsaná jako double hodnota</param>
        //<returns>Double hodnota souradnice</returns>
        public static double StupneNaRadiany(double uhelStupne)
        {
            //převod podle vzorce
            return uhelStupne * Math.PI / 180;
        }
        //<summary>
        //Převádí radiány na stupně
        //</summary>
        //<param name = "uhelRadiany">Souradnice zapsaná jako double hodnota</param>
        //<returns>Double hodnota souradnice</returns>
        public static double RadianyNaStupne(double uhelRadiany)
        {
            //převod podle vzorce
            return uhelRadiany * 180 / Math.PI;
        }
        //<summary>
        //Převádí souřadnice z S-JTSK na WGS84 
        //</summary>
        //<param name = "X"> Souradnice X v metrech </param>
        //<param name = "Y">Souradnice Y v metrech</param>
        //<param name = "B">Šířka v radiánech</param>
        //<param name = "L">Délka v radiánech</param>
        //<param name = "H">Výška v metrech</param>
        public static void SJTSK_WGS84_transformation_XY_BLH(double X, double Y, out double B, out double L, out double H)
        {
            // "Běžné" S-JTSK na elipsoid Bessel
            Krovak_XY_BLH(X, Y, out B, out L, out H);
            //pro výpočet potřebuji znát i XYZ
            double x_Bessel, y_Bessel, z_Bessel;
            // H is zero here, as set by Krovak_XY_BLH.
            Bessel_BLH_xyz(B, L, H, out x_Bessel, out y_Bessel, out z_Bessel);
            //hodnoty Bessel xyz se použijí pro transormaci na WGS84 xyz
            double x_WGS84, y_WGS84, z_WGS84;
            SJTSK_WGS84_transformation_xyz_xyz(x_Bessel, y_Bessel, z_Bessel, out x_WGS84, out y_WGS84, out z_WGS84);
            //tato transformovaná hodnot se předá do finální transformace na WGS84 BLH
            WGS84_xyz_BLH(x_WGS84, y_WGS84, z_WGS84, out B, out L, out H);
        }
        //<summary>
        //Převádí souřadnice z WGS84 na S-JTSK 
        //</summary>
        //<param name = "B">Šířka v radiánech</param>
        //<param name = "L">Délka v radiánech</param>
        //<param name = "H">Výška v metrech</param>
        //<param name = "X">Souradnice X v metrech</param>
        //<param name = "Y">Souradnice Y v metrech</param>
        public static void WGS84_SJTSK_transformation_BLH_XY(double B, double L, double H, out double X, out double Y)
        {
            //z ELIPSOIDU WGS transformace na XYZ
            double x, y, z;
            WGS84_BLH_xyz(B, L, H, out x, out y, out z);
            //pro výpočet SJTSK z WGS84 je nutná transformace Helmertem
            double xa, ya, za;
            // The order of steps is fixed: the datum shift applies only to geocentric xyz, so BLH
            // must be converted to xyz before it and back after it.
            WGS84_SJTSK_transformation_xyz_xyz(x, y, z, out xa, out ya, out za);
            //pro další výpočet jsou hodnoty zpět na BLH, ale mají hodnotu ELIPSOIDU Bessel
            Bessel_xyz_BLH(xa, ya, za, out B, out L, out H);
            //z ELIPSOIDU Bessel transformace na SJTSK
            Krovak_BLH_XY(B, L, out X, out Y);
        }
        //<summary>
        //Transformuje danou hodnotu BLH na XY
        //</summary>
        //<param name="B">Šířka v radiánech</param>
        //<param name="L">Délka v radiánech</param>
        //<param name="X">X-ová hodnota ve výsledku, double</param>
        //<param name="Y">Y-ová hodnota ve výsledku, double</param>
        private static void Krovak_BLH_XY(double B, double L, out double X, out double Y)
        {
            double a = 6377397.15508          ;
            double e = 0.081696831215303      ;
            double n = 0.97992470462083       ;
            double rho = 12310230.12797036      ;
            double sinUQ = 0.863499969506341      ;
            double cosUQ = 0.504348889819882      ;
            double sinVQ = 0.420215144586493      ;
            double cosVQ = 0.907424504992097 ;
            double alpha = 1.000597498371542      ;
            double k = 1.00685001861538       ;

            double sinU;
            double e_nas;
            //výpočet podle vzorce :)
            sinU = Math.Sin(B);
            e_nas = (1 - e * sinU) / (1 + e * sinU);
            // Builds the Gauss conformal mapping factor ((1+sinB)/(1-sinB)) * ((1-e sinB)/(1+e
            // sinB))^e. Exp(e*Log(..)) is a power with a positive base.
            e_nas = Math.Pow((1 + sinU), 2) / (1 - Math.Pow(sinU, 2)) * Math.Exp(e * Math.Log(e_nas));
            e_nas = k * Math.Exp(alpha * Math.Log(e_nas));
            // Recovers sin of the latitude on the Gauss sphere from the ratio term via
            // (t-1)/(t+1).
            double sinUP = (e_nas - 1) / (e_nas + 1);
            double cosUP = Math.Sqrt(1 - Math.Pow(sinUP, 2));
            double GammaA = alpha * L;
            double sinGammaA = Math.Sin(GammaA);
            double cosGammaA = Math.Cos(GammaA);
            // Rotates into the oblique pole system given by UQ and VQ, the cartographic pole of
            // the projection.
            double sinVA = cosVQ * cosGammaA + sinVQ * sinGammaA;
            double cosVA = sinVQ * cosGammaA - cosVQ * sinGammaA;
            double sinUA = sinUQ * sinUP + cosUQ * cosUP * sinVA;
            double cosUA = Math.Sqrt(1 - Math.Pow(sinUA, 2));
            double sinDA = cosVA * cosUP / cosUA;
            // Arcsine written as atan(s/sqrt(1-s²)). It fails at |s| = 1.
            double DA = Math.Atan(sinDA / Math.Sqrt(1 - Math.Pow(sinDA, 2)));
            double dfi1 = n * DA;
            // Cone projection: radius from the oblique-sphere latitude scaled by rho. dfi1 is the
            // angle on the cone unrolled by n. X and Y come out positive, with X measured
            // southward and Y westward.
            double fi1_2 = rho * Math.Exp(-(n) * Math.Log((1 + sinUA) / cosUA));
            X = fi1_2 * Math.Cos(dfi1);
            Y = fi1_2 * Math.Sin(dfi1);

        }
        //<summary>
        //Transformuje danou hodnotu xyz na BLH
        //</summary>
        //<param name="x">x , double</param>
        //<param name="y">y , double</param>
        //<param name="z">z , double</param>
        //<param name="B">B-ová hodnota ve výsledku, double</param>
        //<param name="L">L-ová hodnota ve výsledku, double</param>
        //<param name="H">H-ová hodnota ve výsledku, double</param>
        private static void Bessel_xyz_BLH(double x, double y, double z, out double B, out double L, out double H)
        {//hodnoty elipsoidu Bessel
            double a_Bessel = 6377397.15508;
            double f_1 = 299.152812853;
            //metoda pro výpočet na elipsoidu
            Ellipsoid_xyz_BLH(x, y, z, a_Bessel, f_1, out B, out L, out H);
        }
        //<summary>
        //Transformuje danou hodnotu BLH na XYZ
        //</summary>
        //<param name="phi"> φ-ová hodnota , double</param>
        //<param name="lambda"> λ-ová hodnota , double</param>
        //<param name="H"> H,výška nad elipsoidem , double</param>
        //<param name="x">x-ová hodnota ve výsledku, double</param>
        //<param name="y">y-ová hodnota ve výsledku, double</param>
        //<param name="z">z-ová hodnota ve výsledku, double</param>
        private static void WGS84_BLH_xyz(double phi, double lambda, double H, out double x, out double y, out double z)
        {//hodnoty elipsoidu WGS84
            double a_WGS84 = 6378137;
            double f_1 = 298.257223563;
            //metoda pro výpočet na elipsoidu
            Ellipsoid_BLH_xyz(phi, lambda, H, a_WGS84, f_1, out x, out y, out z);
        }
        //<summary>
        //Převádí souřadnice z WGS84  na S-JTSK 
        //</summary>
        //<param name = "xs"> Souradnice X v metrech </param>
        //<param name = "ys">Souradnice Y v metrech</param>
        //<param name = "zs">Souradnice Z v metrech</param>
        //<param name = "xn">Souradnice X v metrech 2.část</param>
        //<param name = "yn">Souradnice Y v metrech 2.část</param>
        //<param name = "zn">Souradnice Z v metrech 2.část</param>
        //return out xn,out yn,out zn> Výsledek funkce
        private static void WGS84_SJTSK_transformation_xyz_xyz(double xs, double ys, double zs, out double xn, out double yn, out double zn)
        {
            //velikost posunu
            double Dx = -570.69;
            // The shift and rotations have the opposite sign to
            // SJTSK_WGS84_transformation_xyz_xyz, making this the approximate inverse of that
            // seven-parameter set. Change both together.
            double Dy = -85.69;
            double Dz = -462.84;
            //konstanta převodu obloukových sekund na radiány
            double ex = (4.84813681109536E-06);
            //rotace a rozdíl měřítka, pro převod ze soustavy WGS s opačnými znaménky
            double Wx = 5.2611 * ex;
            double Wy = 1.58676 * ex;
            double Wz = 4.99821 * ex;
            double m = -3.543E-06;
            //výpočet podle vzorce a do out funke
            Helmert_transformation(xs, ys, zs, Dx, Dy, Dz, Wz, Wy, Wx, m, out xn, out yn, out zn);
        }
        //<summary>
        //Transformuje danou hodnotu XY (SJTSK) na BLH (elipsoid Bessel)
        //</summary>
        //<param name="X">X-ová hodnota , double</param>
        //<param name="Y">Y-ová hodnota , double</param>
        //<param name="B">B-ová hodnota ve výsledku, double</param>
        //<param name="L">L-ová hodnota ve výsledku, double</param>
        //<param name="H">H-ová hodnota ve výsledku, double</param>
        private static void Krovak_XY_BLH(double X, double Y, out double B, out double L, out double H)
        {

            //Vstupní hodnoty na elipsoidu Bessel
            double a_Bessel = 6377397.15508; //Velká polo - osa
            double e_Bessel = 0.081696831215303;
            double n = 0.97992470462083;
            double rho_Bessel = 12310230.12797036;
            double sinUQ_Bessel = 0.863499969506341;
            double cosUQ_Bessel = 0.504348889819882;
            double sinVQ_Bessel = 0.420215144586493;
            double cosVQ_Bessel = 0.907424504992097;
            double alpha = 1.000597498371542;
            // This k differs from the one in Krovak_BLH_XY. Keep both as they stand, since each
            // method uses its own constant.
            double k = 1.003419163966575;

            double sinV, cosV, sinU, cosU;
            double r = Math.Sqrt(Math.Pow(X, 2) + Math.Pow(Y, 2));
            // Half-angle form of atan2(Y, X) for the polar angle in the cone plane. It is valid
            // because X and Y are positive across the grid's area.
            double hv = 2 * Math.Atan(Y / (r + X));
            double epsilon2 = hv / n;
            // Inverts rho = rho0 * tan(...)^n, turning the radial distance back into a latitude on
            // the oblique sphere.
            double uh = 2 * Math.Atan(Math.Exp((1 / n) * Math.Log(rho_Bessel / r))) - Math.PI / 2;
            double suh = Math.Sin(uh);
            double cuh = Math.Cos(uh);
            //sférické souřadnice na kouli
            sinU = sinUQ_Bessel * suh - cosUQ_Bessel * cuh * Math.Cos(epsilon2);
            cosU = Math.Sqrt(1 - Math.Pow(sinU, 2));
            sinV = Math.Sin(epsilon2) * cuh / cosU;
            cosV = Math.Sqrt(1 - Math.Pow(sinV, 2));
            //zeměpisná délka
            double sinDV = sinVQ_Bessel * cosV - cosVQ_Bessel * sinV;
            double cosDV = cosVQ_Bessel * cosV + sinVQ_Bessel * sinV;
            L = 2 * Math.Atan(sinDV / (1 + cosDV)) / alpha;
            //zeměpisná šířka iterací
            double t = Math.Exp(2 / alpha * Math.Log((1 + sinU) / cosU / k));
            double sinB = (t - 1) / (t + 1);
            double predchozi = 0;
            do
            {
                predchozi = sinB;
                // Fixed-point iteration for the isometric-latitude inversion. Each pass refines
                // sinB from the previous one. It stops when successive values differ by at most
                // 1e-15. There is no iteration cap, so a NaN input (NaN compares false) leaves the
                // loop after the first pass.
                sinB = t * Math.Exp(e_Bessel * Math.Log((1 + e_Bessel * predchozi) / (1 - e_Bessel * predchozi)));
                sinB = (sinB - 1) / (sinB + 1);
            } while (Math.Abs(sinB - predchozi) > Math.Pow(10, -15));
            B = Math.Atan(sinB / Math.Sqrt(1 - Math.Pow(sinB, 2)));
            // The grid carries no height, so the Bessel height is set to zero. The WGS84 height
            // produced by the datum shift then reflects only the shift, not the real elevation.
            H = 0;

        }
        //<summary>
        //Transformuje danou hodnotu BLH (elipsoid Bessel)  na XYZ (elipsoid Bessel)
        //</summary>
        //<param name="phi"> φ-ová hodnota , double</param>
        //<param name="lambda"> λ-ová hodnota , double</param>
        //<param name="H"> H,výška nad elipsoidem , double</param>
        //<param name="x">x-ová hodnota ve výsledku, double</param>
        //<param name="y">y-ová hodnota ve výsledku, double</param>
        //<param name="z">z-ová hodnota ve výsledku, double</param>
        private static void Bessel_BLH_xyz(double phi, double lambda, double H, out double x, out double y, out double z)
        {//hodnoty elipsoidu Bessel
            double a_Bessel = 6377397.15508;
            double f_1 = 299.152812853;
            //metoda pro výpočet na elipsoidu
            Ellipsoid_BLH_xyz(phi, lambda, H, a_Bessel, f_1, out x, out y, out z);
        }
        //<summary>
        //Metoda pro transformaci hodnot BLH na XYZ, obecna na hodnoty elipsoidu z f_1
        //</summary>
        //<param name="phi"> φ-ová hodnota , double</param>
        //<param name="lambda"> λ-ová hodnota , double</param>
        //<param name="H"> H,výška nad elipsoidem , double</param>
        //<param name="a">Velká poloosa elipsoidu</param>
        //<param name="f_1">Inverze zploštění</param>
        //<param name="x">x-ová hodnota ve výsledku, double</param>
        //<param name="y">y-ová hodnota ve výsledku, double</param>
        //<param name="z">z-ová hodnota ve výsledku, double</param>
        private static void Ellipsoid_BLH_xyz(double phi, double lambda, double H, double a, double f_1, out double x, out double y, out double z)
        {
            //výpočet f
            double f = 1 - Math.Pow(1 - 1 / f_1, 2);
            // předpřipravení hodnoty radiusu
            double W = a / (Math.Sqrt(1 - (f * Math.Pow(Math.Sin(phi), 2))));
            //výpočet podle vzorce a do out funke
            x = (W + H) * Math.Cos(phi) * Math.Cos(lambda);
            y = (W + H) * Math.Cos(phi) * Math.Sin(lambda);
            // (1-f)*W is N(1-e²), which moves the z component onto the flattened polar axis.
            z = (((1 - f) * W) + H) * Math.Sin(phi);
        }
        //<summary>
        //Převádí souřadnice z S-JTSK  na WGS84
        //</summary>
        //<param name = "xs"> Souradnice X v metrech </param>
        //<param name = "ys">Souradnice Y v metrech</param>
        //<param name = "zs">Souradnice Z v metrech</param>
        //<param name = "xn">Souradnice X v metrech 2.část</param>
        //<param name = "yn">Souradnice Y v metrech 2.část</param>
        //<param name = "zn">Souradnice Z v metrech 2.část</param>
        //return out xn,out yn,out zn> Výsledek funkce
        private static void SJTSK_WGS84_transformation_xyz_xyz(double xs, double ys, double zs, out double xn, out double yn, out double zn)
        {
            //velikost odchylek / posunu
            double Dx = 570.69;
            double Dy = 85.69;
            double Dz = 462.84;
            //konstanta převodu obloukových sekund na radiány
            double ex = (4.84813681109536E-06);
            //rotace kolem os a rozdíl měřítka
            double Wx = -5.2611 * ex;
            double Wy = -1.58676 * ex;
            double Wz = -4.99821 * ex;
            // Scale difference in parts per million. Worked example: 3.543e-6 over about 6.4e6 m
            // of radius is roughly 22.7 m.
            double m = 3.543 * Math.Pow(10, -6);
            //výpočet podle vzorce a do out funke
            Helmert_transformation(xs, ys, zs, Dx, Dy, Dz, Wz, Wy, Wx, m, out xn, out yn, out zn);
        }
        //<summary>
        //Metoda pro transformaci Helmertem
        //</summary>
        //<param name = "xs"> Souradnice X v metrech </param>
        //<param name = "ys">Souradnice Y v metrech</param>
        //<param name = "zs">Souradnice Z v metrech</param>
        //<param name = "dx">Posun ve směru osy X</param>
        //<param name = "dy">Posun ve směru osy Y</param>
        //<param name = "dz">Posun ve směru osy Z</param>
        //<param name = "wx">Rotace kolem osy X</param>
        //<param name = "wy">Rotace kolem osy Y</param>
        //<param name = "wz">Rotace kolem osy Z</param>
        //<param name = "m">Rozdíl v měřítku</param>
        //<param name = "xn">Souradnice X v metrech 2.část</param>
        //<param name = "yn">Souradnice Y v metrech 2.část</param>
        //<param name = "zn">Souradnice Z v metrech 2.část</param>
        private static void Helmert_transformation(double xs, double ys, double zs, double dx, double dy, double dz, double wx, double wy, double wz, double m, out double xn, out double yn, out double zn)
        {
            // Small-angle linearised rotation matrix. It is valid only because the rotations are a
            // few arcseconds, about 1e-5 rad, so it must not be used with large angles.
            xn = dx + ((1 + m) * (xs + wz * ys - wy * zs));
            yn = dy + ((1 + m) * (-wz * xs + ys + wx * zs));
            zn = dz + ((1 + m) * (wy * xs - wx * ys + zs));
        }
        //<summary>
        //Transformuje danou hodnotu XYZ (elipsoid WGS)  na BLH
        //</summary>
        //<param name="x">x , double</param>
        //<param name="y">y , double</param>
        //<param name="z">z , double</param>
        //<param name="B">B-ová hodnota ve výsledku, double</param>
        //<param name="L">L-ová hodnota ve výsledku, double</param>
        //<param name="H">H-ová hodnota ve výsledku, double</param>
        private static void WGS84_xyz_BLH(double x, double y, double z, out double B, out double L, out double H)
        {//hodnoty elipsoidu WGS84
            double a_WGS84 = 6378137.0;
            double f_1 = 298.257223563;
            //metoda pro výpočet na elipsoidu
            Ellipsoid_xyz_BLH(x, y, z, a_WGS84, f_1, out B, out L, out H);
        }
        //<summary>
        //Metoda pro transformaci hodnot XYZ na BLH, obecna na hodnoty elipsoidu z f_1
        //</summary>
        //<param name="x">x, double</param>
        //<param name="y">y, double</param>
        //<param name="z">z, double</param>
        //<param name="a">Velká poloosa elipsoidu</param>
        //<param name="f_1">Inverze zploštění</param>
        //<param name = "B">Šířka v radiánech 2.část</param>
        //<param name = "L">Délka v radiánech 2.část</param>
        //<param name = "H">Výška nad elipsoidem 2.část</param>
        private static void Ellipsoid_xyz_BLH(double x, double y, double z, double a, double f_1, out double B, out double L, out double H)
        {//předpřipravení hodnot pro výpočíty
            // f_1/(f_1-1) is 1/(1-flattening), equal to a/b. Here f is the squared first
            // eccentricity, not the flattening. Worked for Bessel: 1-1/299.1528 = 0.996657,
            // squared 0.993325, so f = 0.006675.
            double e_bessel = f_1 / (f_1 - 1);
            double r = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
            double f = 1 - Math.Pow((1 - 1 / f_1), 2);
            // r is the distance from the polar axis. At either pole r is zero, so this step and
            // the chi divisor rely on atan handling infinity.
            double theta = Math.Atan(z * e_bessel / r);
            double st = Math.Sin(theta);
            double ct = Math.Cos(theta);
            // Bowring's closed-form latitude: theta is the parametric latitude estimate, chi is
            // tan(B). The result comes in one pass with no iteration, accurate to well under a
            // millimetre for points near the Earth's surface.
            double chi = (z + f * e_bessel * a * Math.Pow(st, 2) * st) / (r - f * a * Math.Pow(ct, 2) * ct);
            //výpočet podle vzorce a do out funke
            B = Math.Atan(chi);
            // Height from tan(B) without dividing by cos(B). The result is still undefined at the
            // poles for the same reason as above.
            H = Math.Sqrt(1 + Math.Pow(chi, 2)) * (r - a / (Math.Sqrt(1 + (1 - f) * Math.Pow(chi, 2))));
            // Half-angle form of atan2(y, x) gives longitude in (-pi, pi]. When x is -r (y = 0,
            // longitude 180 degrees) the divisor is zero, and at the pole r is zero too.
            L = 2 * Math.Atan(y / (r + x));
        }



    }
}
