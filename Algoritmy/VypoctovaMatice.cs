using System;
using System.Collections;
using VypocetniGraf;
using DiplomovaPrace;

namespace Algoritmy
{
	/// <summary>
	/// Zakladni trida implementujici VRP algoritmus s casovymi omezenimi. Pred samotnym 
	/// operaci je provedena uprava prijatych dat
	/// </summary>
	public class VypoctovaMatice
	{
		#region promenne

		private double[,] matice;                //vstupni data
		private ArrayList maticeUspor;           //matice uspor
		private double[] kapacityVrcholu;        //kapacity daneho vrcholu
		private double[] vstupniKapacity;        //kapacity vrcholu, jak je prijal konstruktor
		private bool[] gamaVrcholu;              //urcuje, zda muze byt ve vrcholu i-ho pripojen dalsi zakaznik
		private int[] cisloTrasy;                //urcuje v jake trase se zakaznik vyskytuje
		private bool[] obsluhovanSamostatne;     //urcuje, zda je dany zakaznik obsluhovan v samostatne trase
		private string[] nazevSilnice;           //nazev silnice, na ktere se dany bod nachazi
		private double[] casObsluhy;             //doba obsluhy jednotlivych zakazniku
		private double maximalniDoba = 7.50;     //maximalni doba jizdy v pracovni smene
		private int rozmer;                      //pocet vrcholu

		public double[,] Matice
		{
			get{ return matice;}
		}

		public ArrayList MaticeUspor
		{
			get{return maticeUspor;}
		}

		#endregion


		#region konstruktory

		/// <summary>Konstruktor tridy</summary>
		/// <param name="m">Matice sousednosti</param>
		/// <param name="nSilnic">Nazvy silnic, na kterych se nachazi operacni evidentni body</param>
		/// <param name="kapacity">Vektor kapacit jednotlivych vrcholu</param>
		/// <param name="casyObsluhy">Casy obsluhy jednotlivych vrcholu</param>
		public VypoctovaMatice(double[,] m, string[] nSilnic, double[] kapacity, double[] casyObsluhy)
		{
			// Only a square matrix is accepted; otherwise every field stays null and any later
			// call fails on the null arrays.
			if (m.GetLength(0) == m.GetLength(1))
			{
				rozmer = m.GetLength(0);
				matice = new double[rozmer, rozmer];
				maticeUspor = new ArrayList();
				kapacityVrcholu = new double[rozmer];
				gamaVrcholu = new bool[rozmer];
				cisloTrasy = new int[rozmer];
				obsluhovanSamostatne = new bool[rozmer];
				nazevSilnice = new string[rozmer];
				casObsluhy = new double[rozmer];
 
				// Must run after the arrays are allocated and before the copy loop, because it
				// resets every distance to infinity and sets each stop as attachable, in no route
				// (-1) and served alone.
				VynulujMatice();

				for (int i = 0; i < rozmer; i++)
				{
					for (int j = 0; j < rozmer; j++)
					{
						// Copying cell by cell overwrites the infinities set above, so nothing of
						// m is shared.
						matice[i,j] = m[i,j];		//vyuziti, jen na spojitych matici
					}

					// nSilnic and casyObsluhy must each hold at least rozmer items, or this loop
					// throws.
					nazevSilnice[i] =nSilnic[i];    //prirazeni nazvu silnic
					casObsluhy[i] = casyObsluhy[i]; //prirazeni casu obsluhy
				}

				// The caller's array is only kept; each SpocitejTrasy copies it into kapacityVrcholu,
				// which the merge steps overwrite.
				vstupniKapacity = kapacity;

			}
		}

		#endregion
 
		#region vypocet

		/// <summary>Vynuluje matici, tj. nastavi vsechny vzdalenosti na nekonecno a vychozi priznaky vrcholu</summary>
		private void VynulujMatice()
		{
			for (int i = 0; i<rozmer; i++)
			{
				for (int j = 0; j < rozmer; j++)
				{
					matice[i, j] = Double.PositiveInfinity;		//nastaveni vsech vzdalenosti na nekonecno
				}
				//Vychozi nastaveni
				gamaVrcholu[i] = true;						    //v kazdem vrcholu je mozne pripojit dalsi zakaznik			
				cisloTrasy[i]  = -1;							//zakaznici, ktere nejsou ve zadne obsluhovane trase
				obsluhovanSamostatne[i] = true;					//kazdy zakaznik je na zacatku obsluhovan samostatne
			}
		}

		/// <summary>Spocita matici uspor</summary>
		private void SpocitejLambda()
		{
			// A fresh list on every call drops any savings left from an earlier run, since
			// NajdiMax consumes the list.
			maticeUspor = new SortedArrayList();						

			for (int i = 0; i<rozmer; i++)
			{
				for (int j = 0; j < rozmer; j++)  
				{					
					//vypocet uspor se neprovadi pro nulovy vrchol skladu a pro vrcholy i=j
					if ((i>j) && (i!=0) && (j!=0))  
					{  
                         //vypocet uspor v i-te a j-te trase
						 double uspory  = matice[i,0] + matice[0,j] - matice[i,j];	

						 //defaultne je tato promenna false
						 bool naStejneSilnici = false;

						 //je-li stejny nazev ulice, nastav promennou na true
						 if (nazevSilnice[i]==nazevSilnice[j])
						 {
							 // The same-road flag is stored with the pair; the merge loop here
							 // never reads it.
							 naStejneSilnici = true;
						 }

						 //uspora i-te a j-te trasy s jejimi indexy a informaci o tom, zda jsou na
						 //stejne silnici, se ulozi do prvku maticeUspor
						 //pridani prvku do matice uspor
						 maticeUspor.Add(new prvekMaticeUspor(uspory, new int[] {i, j}, naStejneSilnici));						
					}
				}
			}

			//setrideni matice uspor
			maticeUspor.Sort(new porovnaniUspor());
		}

		#region podminky
		/// <summary>Podminka, zda vrcholy i a j mohou byt pripojeny k trase</summary>
		private bool podminkaAlfa(int i, int j)
		{
			//pokud je ve vrcholu i nebo j da_se_pripojit rovno False, vrat False
			//pokud jsou oba vrcholy neobsazene, tj. da_se_pripojit(i) = da_se_pripojit(j) = True,
			//vrat True - test podminky dopadl pozitivne
			if ((!gamaVrcholu[i]) || (!gamaVrcholu[j])) return false;
			else return true;
		}
		
		/// <summary>Pokud se soucet kapacit vrcholu i a j vejde do kapacity vozu, vrat True. Pokud ne vrat False</summary>
		private bool podminkaBeta(int i, int j, double kapacita)
		{
			//pokud se vejdu do kapacity vozu vse je OK
			if (kapacityVrcholu[i] + kapacityVrcholu[j] <= kapacita) return true;
			else return false;
		}

		/// <summary>Podminka, jestli vrcholy i a j nejsou v jedne trase (v jednom kamionu)</summary>
		private bool podminkaStejneTrasy(int i, int j)
		{
			//pokud jsou oba vrcholy obsazene, nesmi byt ve stejne trase
			if ((cisloTrasy[i]!=-1)&&(cisloTrasy[j]!=-1)) 
			{
				if (cisloTrasy[i]!=cisloTrasy[j]) return true;
				else return false;
			}
			
			//jestli je aspon jedno misto neobsazene, tak je OK
			return true;
		}


		#endregion 

		/// <summary>Metoda kvuli zjednoduseni provadi konverzi kilometru na dojezd-odjezd</summary>
		private double Prepocti_KM_CAS(double km)
		{
			// Each band divides by a higher speed, so the result is not continuous at the limits:
			// 0.1 km gives 0.02, but 0.11 km gives 0.011.
			if (km <= 0.1) return (km/5.00);
			if ((km > 0.1) && (km <= 0.25)) return (km/10.00);
			if ((km > 0.25) && (km <= 0.50)) return (km/20.00);
			if ((km > 0.50) && (km <= 1)) return (km/25.00);
			if (km > 1.00) return (km/30.00);

			// Reached only for NaN; the earlier bands cover every other value, infinity included.
			return -1.00;			
		}

		/// <summary>Clarkuv&amp;Wriguv algoritmus</summary>
		private ISpravaTras ClarkWrightAlgoritmus(TypVozidla vozidlo)
		{
			SpravaTras spravaTras = new SpravaTras(vozidlo);

			double kapacita;
			// With several unloadings one shift may carry several loads, e.g. capacity 10 and 3
			// unloadings allow 30 in total.
			if (vozidlo.PocetVysypu>1) kapacita = vozidlo.Kapacita * vozidlo.PocetVysypu ;
			else kapacita = vozidlo.Kapacita;

			//vektor max obsahuje indexy vrcholu s nejvetsi usporou
			int[] max = NajdiMax();


			// The colour index passed to SpravaTras cycles 1..13 and then 0, so colours repeat across
			// routes.
			int indexBarvy =0;
			// NajdiMax returns {-1,-1} once the savings list is empty, which ends the loop; each
			// pair is taken exactly once.
			while (max[0]!=-1 && max[1]!=-1)
			{
				indexBarvy = indexBarvy +1;
				if (indexBarvy>13) indexBarvy = 0;


				//pomocne promenne
				double novaDobaJizdy=0;
				double kapI = kapacityVrcholu[max[0]];
				double kapJ = kapacityVrcholu[max[1]];
				// kapacitaTrasy is the combined load of the two ends only; the updates below assign it to
				// every stop of the route.
				double kapacitaTrasy = kapI + kapJ;

				//otestovani mnozstvi podminek
				if (podminkaAlfa(max[0], max[1]) && podminkaBeta(max[0], max[1], kapacita) && 
					podminkaStejneTrasy(max[0], max[1])) 
				{
					//pokud jsou vrcholy i a j obsluhovany samostatne, 
					//pak je muzes sjednotit do nove trasy
					if (obsluhovanSamostatne[max[0]] && obsluhovanSamostatne[max[1]])
					{
						// Trip depot -> i -> j -> depot plus both service times, e.g. 2 km, 0.4
						// km, 1.5 km with 0.2 h service each gives 0.0667+0.016+0.05+0.4 = 0.53 h.
						novaDobaJizdy  = Prepocti_KM_CAS(matice[max[0], 0]) + 
							                 Prepocti_KM_CAS(matice[max[0], max[1]]) + 
							                 casObsluhy[max[0]] + casObsluhy[max[1]] + 
							                 Prepocti_KM_CAS(matice[0, max[1]]); 

						//test meze maximalni doby jizdy, pokud je splnena pokracuj dale
						if (maximalniDoba > novaDobaJizdy)
						{
							//pridej do seznamu trasu
							//nastav nove cislo trasy, pak i-ty a j-ty prvek cisloTrasy nastav na toto cislo
							//nastav priznak obsluhovan_samostatne[i]  = False
							//nastav priznak obsluhovan_samostatne[j]  = False

							cisloTrasy[max[0]] = cisloTrasy[max[1]] = spravaTras.PridejTrasuDvaVrcholy(max,indexBarvy);
							// Travel time is stored on the route itself; later extensions and
							// joins build on this value.
							spravaTras.VratTrasu(cisloTrasy[max[0]]).DobaJizdy = novaDobaJizdy;
							obsluhovanSamostatne[max[0]] = obsluhovanSamostatne[max[1]] = false;

							// Both ends now carry the route's total load, so capacity checks on
							// later pairs see the whole route.
							kapacityVrcholu[max[0]] = kapacityVrcholu[max[1]] = kapacitaTrasy;
						}
					}

					else
					{
						//pokud je vrchol i obsluhovan samostatne a vrchol j se nachazi v nejake trase,
						//pripoj vrchol i k trase vrcholu j
						if (obsluhovanSamostatne[max[0]])
						{							
							// Here j is already in a route; the new time replaces the depot leg of
							// j with the legs j -> i and i -> depot.
							int cisloStareTrasy = cisloTrasy[max[1]];

							//novy cas jizdy realizace pozadavku z odberneho_mista i bude 
							//doba_jizdy stare trasy (ke ktere prichazi) plus:
							//vzdalenosti matice[0][i], matice[j][i], cas obsluhy i
							//minus vzdalenost matice[0][j]
							novaDobaJizdy = spravaTras.VratTrasu(cisloStareTrasy).DobaJizdy + 
								                Prepocti_KM_CAS(matice[0, max[0]]) + 
								                Prepocti_KM_CAS(matice[max[1], max[0]]) - 
								                Prepocti_KM_CAS(matice[0, max[1]]) + 
								                casObsluhy[max[0]];

							//otestuj podminku maximalni doby jizdy
							//jestli jsou splneny vsechny podminky aktualizuj trasu a zabrane kapacity, tj:
							//nastav obsluhovan_samostatne[i] = False,											
							//nastav gama[j] = False,										
							//nastav cislo_trasy[i] = cislo_stare_trasy,								
							//vloz odberne misto i do stare trasy pres konec
							//aktualizuj casy obsluhy, tj:
							//nastav doba_jizdy stare trasy                                             
							//aktualizuj zabrane kapacity vsech zakazniku ve starych trasach, tj:	    

							if (novaDobaJizdy<maximalniDoba)
							{
								spravaTras.VratTrasu(cisloStareTrasy).DobaJizdy = novaDobaJizdy;
								spravaTras.PridejVrchol(max[0],cisloStareTrasy, max[1]);
								
								
								obsluhovanSamostatne[max[0]] = false;
								// j stops being an end of the route once i is attached after it,
								// so no further stop may attach to j.
								gamaVrcholu[max[1]] = false;
								cisloTrasy[max[0]] = cisloStareTrasy;                             

								// Every stop of the route gets the same load so whichever end
								// appears in a later pair reports the route total.
								for (int k = 0; k<spravaTras.DejTrasu(cisloStareTrasy).Length;k++)
								{
									kapacityVrcholu[spravaTras.DejTrasu(cisloStareTrasy)[k]] = kapacitaTrasy;
								}
							}
						}
						else
						{
							//stejne jako pro i
							if (obsluhovanSamostatne[max[1]])
							{
								// Mirror case: i is in a route and j is attached after i.
								int cisloStareTrasy = cisloTrasy[max[0]];
								novaDobaJizdy = spravaTras.VratTrasu(cisloStareTrasy).DobaJizdy + 
									                Prepocti_KM_CAS(matice[0, max[1]]) + 
									                Prepocti_KM_CAS(matice[max[1], max[0]]) - 
									                Prepocti_KM_CAS(matice[0, max[0]]) + 
									                casObsluhy[max[1]];

								if (novaDobaJizdy<maximalniDoba)
								{
									spravaTras.VratTrasu(cisloStareTrasy).DobaJizdy = novaDobaJizdy;
									spravaTras.PridejVrchol(max[1],cisloStareTrasy, max[0]);

									obsluhovanSamostatne[max[1]] = false;
									gamaVrcholu[max[0]]  = false;
									cisloTrasy[max[1]]   = cisloStareTrasy;                             
								
									for (int k = 0; k<spravaTras.DejTrasu(cisloStareTrasy).Length;k++)
									{
										kapacityVrcholu[spravaTras.DejTrasu(cisloStareTrasy)[k]] = kapacitaTrasy;
									}
								}
							}
     
							else
							{
								//jestlize je i v jedne trase a j je v jine trase,
								//spojuji obe trasy

								novaDobaJizdy = spravaTras.VratTrasu(cisloTrasy[max[0]]).DobaJizdy + 
									                spravaTras.VratTrasu(cisloTrasy[max[1]]).DobaJizdy + 
									                Prepocti_KM_CAS(matice[max[0], max[1]]) - 
									                Prepocti_KM_CAS(matice[0, max[0]]) - 
									                Prepocti_KM_CAS(matice[0, max[1]]);

								//jestlize je doba jizdy spojenych tras mensi nez maximalni doba
								if (maximalniDoba>novaDobaJizdy)
								{
									// Joining two routes drops both depot legs at i and j and adds
									// the i -> j leg.
									int cisloStareTrasyPomJedna, 
										cisloStareTrasyPomDva, 
										cisloNoveTrasy,
										maximum;                          //vetsi cislo ze dvou tras

									//oba vrcholy jsou ulozeny v jinych trasach, provedu spojeni
									cisloStareTrasyPomJedna = cisloTrasy[max[0]];
									cisloStareTrasyPomDva   = cisloTrasy[max[1]];
							
									cisloNoveTrasy = spravaTras.SpojTrasy(cisloStareTrasyPomJedna, cisloStareTrasyPomDva, max, indexBarvy);
								
									//aktualizace doby jizdy po spojeni
									spravaTras.VratTrasu(cisloNoveTrasy).DobaJizdy = novaDobaJizdy;
				
									//nastalo spojeni, v takovem pripade jiz k vrcholum i a j nelze pripojovat zadny
									//dalsi vrchol
									gamaVrcholu[max[0]] = false;
									gamaVrcholu[max[1]] = false; 

									//aktualizace cisla trasy
									//vrcholy i a j budou nyni ulozeny v nove trase o indexu cisloNoveTrasy
									if (cisloStareTrasyPomJedna<=cisloStareTrasyPomDva) maximum = cisloStareTrasyPomDva;
									else maximum = cisloStareTrasyPomJedna;

									cisloTrasy[max[0]] = cisloNoveTrasy;
									cisloTrasy[max[1]] = cisloNoveTrasy;

									
									// Order matters: stops of the removed route are first
									// renumbered to the new route, then higher numbers are
									// decremented.
									for (int k=0; k<rozmer; k++)
									{
										if (cisloTrasy[k] == maximum)   //vsechny stejne prvky musi mit stejne index cislo_nove_trasy
										{
											cisloTrasy[k] = cisloNoveTrasy;
										}
						
										//cisla tras vetsi nez maximum sniz o 1											
										if (cisloTrasy[k] > maximum) cisloTrasy[k]--;
									}
  

									//prvky seznamu, ktere obsahuji cislo_nove_trasy nastav na novou kapacitu
									for (int k=0;k<spravaTras.DejTrasu(cisloNoveTrasy).Length;k++)
									{
										kapacityVrcholu[spravaTras.DejTrasu(cisloNoveTrasy)[k]] = kapacitaTrasy;
									}

								}
							}
						}
					}
				}

				//najdi nove nejvetsi prvky v matici
				max = NajdiMax();
			}

			double dobaJizdyOdberneho;

			for (int k = 1; k < rozmer; k++)
			{

				// Stops never merged get an out-and-back route, its distance converted to time as in
				// the merges.
				dobaJizdyOdberneho=2 * Prepocti_KM_CAS(matice[0,k]) + casObsluhy[k];    //arbitralni cyklus

				if (obsluhovanSamostatne[k])
				{
					spravaTras.PridejTrasuJedenVrchol(k, dobaJizdyOdberneho, k);
				}
			}


			// Each route gets 0.5 h per unloading, e.g. 3 unloadings add 1.5 h; this is added
			// after the limit checks.
			for (int k=0; k<spravaTras.PocetTras;k++)
			{
				//ke kazde trase pricti cas vysypu podle poctu vysypu vozidla
                spravaTras.VratTrasu(k).DobaJizdy += 0.50 * vozidlo.PocetVysypu;
			}
 
			return spravaTras;
		}

		/// <summary>Najde nejvetsi uspory</summary>
		/// <returns>Vrati indexy vrcholu s nejvetsi usporou</returns>
		private int[] NajdiMax()
		{
			int[] indexy = new int[] {-1, -1};
			// Taking and removing the head of the sorted list gives the next pair; the list
			// shrinks by one per call.
			if (maticeUspor.Count>0)
			{
				//vezmi prvni prvek setridene matice uspor a odeber ho
				indexy = ((prvekMaticeUspor)maticeUspor[0]).Indexy;
				maticeUspor.RemoveAt(0);
			}

			return indexy;
		}

		#endregion

		/// <summary>Nastavi maximalni dobu jizdy, aby vyhovovala krivka zavislosti casu jizdy na zavislosti vytizeni
		/// svozoveho vozidla</summary>
		private void NastavMaxDobu(TypVozidla vozidlo)
		{
			//viz parametry diz.
			switch (vozidlo.PocetVysypu)
			{
				case 1:
					maximalniDoba = 7.0;
					break;
				case 2:
					maximalniDoba = 6.5;
					break;
				case 3:
					maximalniDoba = 6.0;
					break;
				case 4:
					maximalniDoba = 5.5;
					break;
				case 5:
					maximalniDoba = 5.0;
					break;
				default:
					maximalniDoba = 4.50;
					break;
			}
		}

		/// <summary>
		/// Realizuje vypocet matice uspor a na jeji zaklade okamzite pocita casove usporny algoritmus
		/// </summary>
		public ISpravaTras SpocitejTrasy(TypVozidla vozidlo)
		{
			// Every run starts from the input loads with each stop served alone in no route, so
			// a repeated call does not build on the routes of the previous one.
			kapacityVrcholu = (double[])vstupniKapacity.Clone();
			for (int i = 0; i < rozmer; i++)
			{
				gamaVrcholu[i] = true;
				cisloTrasy[i]  = -1;
				obsluhovanSamostatne[i] = true;
			}

			// The savings are computed before the limit is set; both must precede the algorithm,
			// which reads maticeUspor and maximalniDoba.
			SpocitejLambda();	  //vypocitej matici uspor
			NastavMaxDobu(vozidlo);  //nastav max. dobu jizdy

			return ClarkWrightAlgoritmus(vozidlo);
		}
	}

}
