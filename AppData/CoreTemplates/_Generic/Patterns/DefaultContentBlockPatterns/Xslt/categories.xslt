<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="categories">
		<div class="categories">
			<h2><xsl:value-of select="title"/></h2>
			<xsl:apply-templates select="items" mode="category-tree"/>
		</div>
	</xsl:template>
	<xsl:template match="items" mode="category-tree">
		<xsl:if test="category">
			<ul>
				<xsl:for-each select="category">
					<li>
						<xsl:value-of select="@title"/>
						<xsl:apply-templates select="items" mode="category-tree"/>
					</li>
				</xsl:for-each>
			</ul>
		</xsl:if>
	</xsl:template>
</xsl:stylesheet>
